namespace SWFGENLib
{
	using System.Runtime.InteropServices;
	
	
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IZGenEvents_SinkHelper : _IZGenEvents
	{
		/// <summary>
		/// Only the handler matching the add_ method that created this instance is ever set; the
		/// other delegate fields are left null.
		/// </summary>
		public _IZGenEvents_OnSubActionGetUrlEventHandler m_OnSubActionGetUrlDelegate;

		public _IZGenEvents_OnSubActionGotoFrameEventHandler m_OnSubActionGotoFrameDelegate;

		public _IZGenEvents_OnSubActionSetTargetEventHandler m_OnSubActionSetTargetDelegate;

		public _IZGenEvents_OnSubActionStringEventHandler m_OnSubActionStringDelegate;

		public _IZGenEvents_OnSubActionFunctionNameEventHandler m_OnSubActionFunctionNameDelegate;

		public _IZGenEvents_OnSubActionParameterNameEventHandler m_OnSubActionParameterNameDelegate;

		public _IZGenEvents_OnBeforeSubTextEventHandler m_OnBeforeSubTextDelegate;

		public _IZGenEvents_OnSubTextEventHandler m_OnSubTextDelegate;

		public _IZGenEvents_OnSubEditTextEventHandler m_OnSubEditTextDelegate;

		public _IZGenEvents_OnSubImageEventHandler m_OnSubImageDelegate;

		public _IZGenEvents_OnSubClipNameEventHandler m_OnSubClipNameDelegate;

		public _IZGenEvents_OnSubFrameLabelEventHandler m_OnSubFrameLabelDelegate;

		public _IZGenEvents_OnSubBackgroundColorEventHandler m_OnSubBackgroundColorDelegate;

		public _IZGenEvents_OnSubSoundEventHandler m_OnSubSoundDelegate;

		/// <summary>
		/// Cookie returned by Advise. Unadvise needs it to detach exactly this sink.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// A callback for an event with no handler on this sink is ignored. The component advises
		/// every sink for every event, so most calls land here and do nothing.
		/// </summary>
		public void OnSubActionGetUrl(object pdisp)
		{
			if (m_OnSubActionGetUrlDelegate != null)
			{
				m_OnSubActionGetUrlDelegate(pdisp);
			}
		}
		
		public void OnSubActionGotoFrame(object pdisp)
		{
			if (m_OnSubActionGotoFrameDelegate != null)
			{
				m_OnSubActionGotoFrameDelegate(pdisp);
			}
		}
		
		public void OnSubActionSetTarget(object pdisp)
		{
			if (m_OnSubActionSetTargetDelegate != null)
			{
				m_OnSubActionSetTargetDelegate(pdisp);
			}
		}
		
		public void OnSubActionString(object pdisp)
		{
			if (m_OnSubActionStringDelegate != null)
			{
				m_OnSubActionStringDelegate(pdisp);
			}
		}
		
		public void OnSubActionFunctionName(object pdisp)
		{
			if (m_OnSubActionFunctionNameDelegate != null)
			{
				m_OnSubActionFunctionNameDelegate(pdisp);
			}
		}
		
		public void OnSubActionParameterName(object pdisp)
		{
			if (m_OnSubActionParameterNameDelegate != null)
			{
				m_OnSubActionParameterNameDelegate(pdisp);
			}
		}
		
		public void OnBeforeSubText(object pdisp)
		{
			if (m_OnBeforeSubTextDelegate != null)
			{
				m_OnBeforeSubTextDelegate(pdisp);
			}
		}
		
		public void OnSubText(object pdisp)
		{
			if (m_OnSubTextDelegate != null)
			{
				m_OnSubTextDelegate(pdisp);
			}
		}
		
		public void OnSubEditText(object pdisp)
		{
			if (m_OnSubEditTextDelegate != null)
			{
				m_OnSubEditTextDelegate(pdisp);
			}
		}
		
		public void OnSubImage(object pdisp)
		{
			if (m_OnSubImageDelegate != null)
			{
				m_OnSubImageDelegate(pdisp);
			}
		}
		
		public void OnSubClipName(object pdisp)
		{
			if (m_OnSubClipNameDelegate != null)
			{
				m_OnSubClipNameDelegate(pdisp);
			}
		}
		
		public void OnSubFrameLabel(object pdisp)
		{
			if (m_OnSubFrameLabelDelegate != null)
			{
				m_OnSubFrameLabelDelegate(pdisp);
			}
		}
		
		public void OnSubBackgroundColor(object pdisp)
		{
			if (m_OnSubBackgroundColorDelegate != null)
			{
				m_OnSubBackgroundColorDelegate(pdisp);
			}
		}
		
		public void OnSubSound(object pdisp)
		{
			if (m_OnSubSoundDelegate != null)
			{
				m_OnSubSoundDelegate(pdisp);
			}
		}
		
		/// <summary>
		/// Internal, so only the event provider in this assembly creates sinks. The cookie starts
		/// at 0 until Advise assigns the real one.
		/// </summary>
		internal _IZGenEvents_SinkHelper()
		{
		}
	}
}
