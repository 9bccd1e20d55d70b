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
		public void OnSubActionGetUrl(object a)
		{
			if (m_OnSubActionGetUrlDelegate != null)
			{
				m_OnSubActionGetUrlDelegate.Invoke(a);
				return;
			}
		}
		
		public void OnSubActionGotoFrame(object a)
		{
			if (m_OnSubActionGotoFrameDelegate != null)
			{
				m_OnSubActionGotoFrameDelegate.Invoke(a);
				return;
			}
		}
		
		public void OnSubActionSetTarget(object a)
		{
			if (m_OnSubActionSetTargetDelegate != null)
			{
				m_OnSubActionSetTargetDelegate.Invoke(a);
				return;
			}
		}
		
		public void OnSubActionString(object a)
		{
			if (m_OnSubActionStringDelegate != null)
			{
				m_OnSubActionStringDelegate.Invoke(a);
				return;
			}
		}
		
		public void OnSubActionFunctionName(object a)
		{
			if (m_OnSubActionFunctionNameDelegate != null)
			{
				m_OnSubActionFunctionNameDelegate.Invoke(a);
				return;
			}
		}
		
		public void OnSubActionParameterName(object a)
		{
			if (m_OnSubActionParameterNameDelegate != null)
			{
				m_OnSubActionParameterNameDelegate.Invoke(a);
				return;
			}
		}
		
		public void OnBeforeSubText(object a)
		{
			if (m_OnBeforeSubTextDelegate != null)
			{
				m_OnBeforeSubTextDelegate.Invoke(a);
				return;
			}
		}
		
		public void OnSubText(object a)
		{
			if (m_OnSubTextDelegate != null)
			{
				m_OnSubTextDelegate.Invoke(a);
				return;
			}
		}
		
		public void OnSubEditText(object a)
		{
			if (m_OnSubEditTextDelegate != null)
			{
				m_OnSubEditTextDelegate.Invoke(a);
				return;
			}
		}
		
		public void OnSubImage(object a)
		{
			if (m_OnSubImageDelegate != null)
			{
				m_OnSubImageDelegate.Invoke(a);
				return;
			}
		}
		
		public void OnSubClipName(object a)
		{
			if (m_OnSubClipNameDelegate != null)
			{
				m_OnSubClipNameDelegate.Invoke(a);
				return;
			}
		}
		
		public void OnSubFrameLabel(object a)
		{
			if (m_OnSubFrameLabelDelegate != null)
			{
				m_OnSubFrameLabelDelegate.Invoke(a);
				return;
			}
		}
		
		public void OnSubBackgroundColor(object a)
		{
			if (m_OnSubBackgroundColorDelegate != null)
			{
				m_OnSubBackgroundColorDelegate.Invoke(a);
				return;
			}
		}
		
		public void OnSubSound(object a)
		{
			if (m_OnSubSoundDelegate != null)
			{
				m_OnSubSoundDelegate.Invoke(a);
				return;
			}
		}
		
		/// <summary>
		/// Internal, so only the event provider in this assembly creates sinks. The cookie starts
		/// at 0 until Advise assigns the real one.
		/// </summary>
		internal _IZGenEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_OnSubActionGetUrlDelegate = null;
			this.m_OnSubActionGotoFrameDelegate = null;
			this.m_OnSubActionSetTargetDelegate = null;
			this.m_OnSubActionStringDelegate = null;
			this.m_OnSubActionFunctionNameDelegate = null;
			this.m_OnSubActionParameterNameDelegate = null;
			this.m_OnBeforeSubTextDelegate = null;
			this.m_OnSubTextDelegate = null;
			this.m_OnSubEditTextDelegate = null;
			this.m_OnSubImageDelegate = null;
			this.m_OnSubClipNameDelegate = null;
			this.m_OnSubFrameLabelDelegate = null;
			this.m_OnSubBackgroundColorDelegate = null;
			this.m_OnSubSoundDelegate = null;
		}
	}
}
