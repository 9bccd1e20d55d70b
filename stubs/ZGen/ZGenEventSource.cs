// Stand-in for the SWF generator COM component's event source (no COM on this machine): a managed
// connection point container with one connection point for _IZGenEvents, so that the event provider
// and the sink helper of SWFGENLib run. Raise calls one event on every advised sink.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using SWFGENLib;

namespace Stubs.ZGen
{
    public class ZGenEventSource : IConnectionPointContainer
    {
        private readonly EventPoint point;

        public ZGenEventSource()
        {
            point = new EventPoint(this);
        }

        /// <summary>Cookies of the sinks advised now, in the order advised.</summary>
        public IEnumerable<int> Cookies => point.Sinks.Keys;

        /// <summary>Calls one event of _IZGenEvents on every advised sink.</summary>
        public void Raise(Action<_IZGenEvents> call)
        {
            foreach (_IZGenEvents sink in new List<_IZGenEvents>(point.Sinks.Values))
                call(sink);
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            ppCP = riid == typeof(_IZGenEvents).GUID ? point : null;
        }

        private class EventPoint : IConnectionPoint
        {
            internal readonly SortedDictionary<int, _IZGenEvents> Sinks = new SortedDictionary<int, _IZGenEvents>();
            private readonly IConnectionPointContainer container;
            private int lastCookie;

            internal EventPoint(IConnectionPointContainer container)
            {
                this.container = container;
            }

            public void GetConnectionInterface(out Guid pIID)
            {
                pIID = typeof(_IZGenEvents).GUID;
            }

            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
            {
                ppCPC = container;
            }

            public void Advise(object pUnkSink, out int pdwCookie)
            {
                pdwCookie = ++lastCookie;
                Sinks.Add(pdwCookie, (_IZGenEvents)pUnkSink);
            }

            public void Unadvise(int dwCookie)
            {
                if (!Sinks.Remove(dwCookie))
                    throw new ArgumentException("No sink is advised with cookie " + dwCookie);
            }

            public void EnumConnections(out IEnumConnections ppEnum)
            {
                throw new NotImplementedException();
            }
        }
    }
}
