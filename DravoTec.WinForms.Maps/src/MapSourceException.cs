/*
 * Exception for map source errors, with the standard constructors, including the one that rebuilds
 * it from SerializationInfo.
 */
using System;
using System.Runtime.Serialization;

namespace DravoTec.WinForms.Maps
{
	[Serializable]
	public class MapSourceException : Exception
	{
		public MapSourceException()
		{
		}

		public MapSourceException(string message, Exception e)
			: base(message, e)
		{
		}

		protected MapSourceException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public MapSourceException(string message)
			: base(message)
		{
		}
	}
}
