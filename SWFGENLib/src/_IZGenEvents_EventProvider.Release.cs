namespace SWFGENLib
{
	using System.Runtime.InteropServices;
	using System.Threading;
	using System;
	
	
	internal sealed partial class _IZGenEvents_EventProvider
	{
		/// <summary>
		/// These are explicit interface implementations, so the events are reachable only through
		/// _IZGenEvents_Event.
		/// </summary>
		event _IZGenEvents_OnSubActionGetUrlEventHandler _IZGenEvents_Event.OnSubActionGetUrl
		{
			add { add_OnSubActionGetUrl(value); }
			remove { remove_OnSubActionGetUrl(value); }
		}
		
		event _IZGenEvents_OnSubActionGotoFrameEventHandler _IZGenEvents_Event.OnSubActionGotoFrame
		{
			add { add_OnSubActionGotoFrame(value); }
			remove { remove_OnSubActionGotoFrame(value); }
		}
		
		event _IZGenEvents_OnSubActionSetTargetEventHandler _IZGenEvents_Event.OnSubActionSetTarget
		{
			add { add_OnSubActionSetTarget(value); }
			remove { remove_OnSubActionSetTarget(value); }
		}
		
		event _IZGenEvents_OnSubActionStringEventHandler _IZGenEvents_Event.OnSubActionString
		{
			add { add_OnSubActionString(value); }
			remove { remove_OnSubActionString(value); }
		}
		
		event _IZGenEvents_OnSubActionFunctionNameEventHandler _IZGenEvents_Event.OnSubActionFunctionName
		{
			add { add_OnSubActionFunctionName(value); }
			remove { remove_OnSubActionFunctionName(value); }
		}
		
		event _IZGenEvents_OnSubActionParameterNameEventHandler _IZGenEvents_Event.OnSubActionParameterName
		{
			add { add_OnSubActionParameterName(value); }
			remove { remove_OnSubActionParameterName(value); }
		}
		
		event _IZGenEvents_OnBeforeSubTextEventHandler _IZGenEvents_Event.OnBeforeSubText
		{
			add { add_OnBeforeSubText(value); }
			remove { remove_OnBeforeSubText(value); }
		}
		
		event _IZGenEvents_OnSubTextEventHandler _IZGenEvents_Event.OnSubText
		{
			add { add_OnSubText(value); }
			remove { remove_OnSubText(value); }
		}
		
		event _IZGenEvents_OnSubEditTextEventHandler _IZGenEvents_Event.OnSubEditText
		{
			add { add_OnSubEditText(value); }
			remove { remove_OnSubEditText(value); }
		}
		
		event _IZGenEvents_OnSubImageEventHandler _IZGenEvents_Event.OnSubImage
		{
			add { add_OnSubImage(value); }
			remove { remove_OnSubImage(value); }
		}
		
		event _IZGenEvents_OnSubClipNameEventHandler _IZGenEvents_Event.OnSubClipName
		{
			add { add_OnSubClipName(value); }
			remove { remove_OnSubClipName(value); }
		}
		
		event _IZGenEvents_OnSubFrameLabelEventHandler _IZGenEvents_Event.OnSubFrameLabel
		{
			add { add_OnSubFrameLabel(value); }
			remove { remove_OnSubFrameLabel(value); }
		}
		
		event _IZGenEvents_OnSubBackgroundColorEventHandler _IZGenEvents_Event.OnSubBackgroundColor
		{
			add { add_OnSubBackgroundColor(value); }
			remove { remove_OnSubBackgroundColor(value); }
		}
		
		event _IZGenEvents_OnSubSoundEventHandler _IZGenEvents_Event.OnSubSound
		{
			add { add_OnSubSound(value); }
			remove { remove_OnSubSound(value); }
		}
		
		/// <summary>
		/// Unadvises every sink still held and releases the connection point, as the remove methods
		/// do for the last sink. The finalizer runs it too, so nothing it throws leaves it.
		/// </summary>
		private void ReleaseEventSinks()
		{
			// Enter is taken outside the try, so Exit in finally runs only once the lock is held.
			Monitor.Enter(this);
			try
			{
				// A null connection point means release has already run, so a second call does
				// nothing.
				if (m_ConnectionPoint != null)
				{
					// The count is read once, and the list is not changed inside the loop.
					int count = m_aEventSinkHelpers.Count;
					for (int index = 0; index < count; index++)
					{
						_IZGenEvents_SinkHelper sinkHelper = (_IZGenEvents_SinkHelper)m_aEventSinkHelpers[index];
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					// The connection point is released only after every cookie has been unadvised.
					// The sink list is dropped along with it.
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// Releases the sinks of a provider that was never disposed.
		/// </summary>
		~_IZGenEvents_EventProvider()
		{
			// This runs on the finalizer thread and still takes the same lock as any other caller.
			ReleaseEventSinks();
		}
	}
}
