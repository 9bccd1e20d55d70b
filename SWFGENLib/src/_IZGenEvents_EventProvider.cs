namespace SWFGENLib
{
	using System.Runtime.InteropServices;
	using System.Threading;
	using System.Collections;
	using System.Runtime.InteropServices.ComTypes;
	using System;
	
	
	internal sealed partial class _IZGenEvents_EventProvider : _IZGenEvents_Event, IDisposable
	{
		/// <summary>
		/// The component object that was passed in; it stays non-null for the provider's lifetime.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// One entry per attached handler, in the order added. It is null until the first add and
		/// null again after the last remove.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Set lazily by Init. It is released and set back to null when the last sink is removed,
		/// so the next add reconnects.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the component's event connection point by interface ID and starts an empty sink
		/// list. It must run under the lock, before any Advise.
		/// </summary>
		private void Init()
		{
			Guid iID = typeof(_IZGenEvents).GUID;
			// If the component has no such connection point, m_ConnectionPoint stays null and the Advise
			// call that follows fails.
			m_ConnectionPointContainer.FindConnectionPoint(ref iID, out m_ConnectionPoint);
			m_aEventSinkHelpers = new ArrayList();
		}
		
		/// <summary>
		/// Each handler gets its own sink and its own Advise. Adding the same delegate twice
		/// creates two sinks, and it is then called twice per event.
		/// </summary>
		public void add_OnSubActionGetUrl(_IZGenEvents_OnSubActionGetUrlEventHandler value)
		{
			// Locks on this, so all add and remove calls on one provider are serialized.
			Monitor.Enter(this);
			try
			{
				// Lazy connect on the first add, or the first add after the last remove released
				// the connection point.
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IZGenEvents_SinkHelper sinkHelper = new _IZGenEvents_SinkHelper();
				// Advise runs before the sink is stored. If it throws, nothing is added to the
				// list and the lock is still released by finally.
				// The cookie is kept on the sink so remove can pass it to Unadvise later.
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_OnSubActionGetUrlDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// Removes only the first sink whose handler for this event equals value. Sinks of other
		/// events and later duplicates are kept. An unknown or null value does nothing.
		/// </summary>
		public void remove_OnSubActionGetUrl(_IZGenEvents_OnSubActionGetUrlEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				// Null means nothing is attached, so there is nothing to undo.
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					// An empty list skips the search entirely.
					if (index < count)
					{
						_IZGenEvents_SinkHelper sinkHelper;
						while (true)
						{
							sinkHelper = (_IZGenEvents_SinkHelper)m_aEventSinkHelpers[index];
							// Delegate.Equals compares target and method, so a newly built
							// delegate for the same method on the same object also matches.
							if (sinkHelper.m_OnSubActionGetUrlDelegate != null && sinkHelper.m_OnSubActionGetUrlDelegate.Equals(value))
							{
								break;
							}
							index++;
							if (index >= count)
							{
								// No matching sink was found, so nothing changes.
								return;
							}
						}
						// The sink leaves the list before Unadvise. If Unadvise throws, the sink
						// is already gone and the connection point is not released.
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						// count was taken before RemoveAt. A value of 1 means the list is now
						// empty, so the connection point is released and both fields reset; the
						// next add calls Init again.
						if (count <= 1)
						{
							// Drops the runtime callable wrapper's reference so the component can
							// free the connection point now, without waiting for GC.
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// Same pattern as add_OnSubActionGetUrl, but it fills only the GotoFrame handler on a new
		/// sink.
		/// </summary>
		public void add_OnSubActionGotoFrame(_IZGenEvents_OnSubActionGotoFrameEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IZGenEvents_SinkHelper sinkHelper = new _IZGenEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_OnSubActionGotoFrameDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// Same search-and-release logic as remove_OnSubActionGetUrl, matching on the GotoFrame
		/// handler.
		/// </summary>
		public void remove_OnSubActionGotoFrame(_IZGenEvents_OnSubActionGotoFrameEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (index < count)
					{
						_IZGenEvents_SinkHelper sinkHelper;
						while (true)
						{
							sinkHelper = (_IZGenEvents_SinkHelper)m_aEventSinkHelpers[index];
							if (sinkHelper.m_OnSubActionGotoFrameDelegate != null && sinkHelper.m_OnSubActionGotoFrameDelegate.Equals(value))
							{
								break;
							}
							index++;
							if (index >= count)
							{
								return;
							}
						}
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// Same pattern as the other adds, for SetTarget.
		/// </summary>
		public void add_OnSubActionSetTarget(_IZGenEvents_OnSubActionSetTargetEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IZGenEvents_SinkHelper sinkHelper = new _IZGenEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_OnSubActionSetTargetDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// Same as the other removes, matching on the SetTarget handler.
		/// </summary>
		public void remove_OnSubActionSetTarget(_IZGenEvents_OnSubActionSetTargetEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (index < count)
					{
						_IZGenEvents_SinkHelper sinkHelper;
						while (true)
						{
							sinkHelper = (_IZGenEvents_SinkHelper)m_aEventSinkHelpers[index];
							if (sinkHelper.m_OnSubActionSetTargetDelegate != null && sinkHelper.m_OnSubActionSetTargetDelegate.Equals(value))
							{
								break;
							}
							index++;
							if (index >= count)
							{
								return;
							}
						}
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		public void add_OnSubActionString(_IZGenEvents_OnSubActionStringEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IZGenEvents_SinkHelper sinkHelper = new _IZGenEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_OnSubActionStringDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		public void remove_OnSubActionString(_IZGenEvents_OnSubActionStringEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (index < count)
					{
						_IZGenEvents_SinkHelper sinkHelper;
						while (true)
						{
							sinkHelper = (_IZGenEvents_SinkHelper)m_aEventSinkHelpers[index];
							if (sinkHelper.m_OnSubActionStringDelegate != null && sinkHelper.m_OnSubActionStringDelegate.Equals(value))
							{
								break;
							}
							index++;
							if (index >= count)
							{
								return;
							}
						}
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		public void add_OnSubActionFunctionName(_IZGenEvents_OnSubActionFunctionNameEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IZGenEvents_SinkHelper sinkHelper = new _IZGenEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_OnSubActionFunctionNameDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		public void remove_OnSubActionFunctionName(_IZGenEvents_OnSubActionFunctionNameEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (index < count)
					{
						_IZGenEvents_SinkHelper sinkHelper;
						while (true)
						{
							sinkHelper = (_IZGenEvents_SinkHelper)m_aEventSinkHelpers[index];
							if (sinkHelper.m_OnSubActionFunctionNameDelegate != null && sinkHelper.m_OnSubActionFunctionNameDelegate.Equals(value))
							{
								break;
							}
							index++;
							if (index >= count)
							{
								return;
							}
						}
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		public void add_OnSubActionParameterName(_IZGenEvents_OnSubActionParameterNameEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IZGenEvents_SinkHelper sinkHelper = new _IZGenEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_OnSubActionParameterNameDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		public void remove_OnSubActionParameterName(_IZGenEvents_OnSubActionParameterNameEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (index < count)
					{
						_IZGenEvents_SinkHelper sinkHelper;
						while (true)
						{
							sinkHelper = (_IZGenEvents_SinkHelper)m_aEventSinkHelpers[index];
							if (sinkHelper.m_OnSubActionParameterNameDelegate != null && sinkHelper.m_OnSubActionParameterNameDelegate.Equals(value))
							{
								break;
							}
							index++;
							if (index >= count)
							{
								return;
							}
						}
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		public void add_OnBeforeSubText(_IZGenEvents_OnBeforeSubTextEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IZGenEvents_SinkHelper sinkHelper = new _IZGenEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_OnBeforeSubTextDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		public void remove_OnBeforeSubText(_IZGenEvents_OnBeforeSubTextEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (index < count)
					{
						_IZGenEvents_SinkHelper sinkHelper;
						while (true)
						{
							sinkHelper = (_IZGenEvents_SinkHelper)m_aEventSinkHelpers[index];
							if (sinkHelper.m_OnBeforeSubTextDelegate != null && sinkHelper.m_OnBeforeSubTextDelegate.Equals(value))
							{
								break;
							}
							index++;
							if (index >= count)
							{
								return;
							}
						}
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		public void add_OnSubText(_IZGenEvents_OnSubTextEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IZGenEvents_SinkHelper sinkHelper = new _IZGenEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_OnSubTextDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		public void remove_OnSubText(_IZGenEvents_OnSubTextEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (index < count)
					{
						_IZGenEvents_SinkHelper sinkHelper;
						while (true)
						{
							sinkHelper = (_IZGenEvents_SinkHelper)m_aEventSinkHelpers[index];
							if (sinkHelper.m_OnSubTextDelegate != null && sinkHelper.m_OnSubTextDelegate.Equals(value))
							{
								break;
							}
							index++;
							if (index >= count)
							{
								return;
							}
						}
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		public void add_OnSubEditText(_IZGenEvents_OnSubEditTextEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IZGenEvents_SinkHelper sinkHelper = new _IZGenEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_OnSubEditTextDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		public void remove_OnSubEditText(_IZGenEvents_OnSubEditTextEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (index < count)
					{
						_IZGenEvents_SinkHelper sinkHelper;
						while (true)
						{
							sinkHelper = (_IZGenEvents_SinkHelper)m_aEventSinkHelpers[index];
							if (sinkHelper.m_OnSubEditTextDelegate != null && sinkHelper.m_OnSubEditTextDelegate.Equals(value))
							{
								break;
							}
							index++;
							if (index >= count)
							{
								return;
							}
						}
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		public void add_OnSubImage(_IZGenEvents_OnSubImageEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IZGenEvents_SinkHelper sinkHelper = new _IZGenEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_OnSubImageDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		public void remove_OnSubImage(_IZGenEvents_OnSubImageEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (index < count)
					{
						_IZGenEvents_SinkHelper sinkHelper;
						while (true)
						{
							sinkHelper = (_IZGenEvents_SinkHelper)m_aEventSinkHelpers[index];
							if (sinkHelper.m_OnSubImageDelegate != null && sinkHelper.m_OnSubImageDelegate.Equals(value))
							{
								break;
							}
							index++;
							if (index >= count)
							{
								return;
							}
						}
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		public void add_OnSubClipName(_IZGenEvents_OnSubClipNameEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IZGenEvents_SinkHelper sinkHelper = new _IZGenEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_OnSubClipNameDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		public void remove_OnSubClipName(_IZGenEvents_OnSubClipNameEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (index < count)
					{
						_IZGenEvents_SinkHelper sinkHelper;
						while (true)
						{
							sinkHelper = (_IZGenEvents_SinkHelper)m_aEventSinkHelpers[index];
							if (sinkHelper.m_OnSubClipNameDelegate != null && sinkHelper.m_OnSubClipNameDelegate.Equals(value))
							{
								break;
							}
							index++;
							if (index >= count)
							{
								return;
							}
						}
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		public void add_OnSubFrameLabel(_IZGenEvents_OnSubFrameLabelEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IZGenEvents_SinkHelper sinkHelper = new _IZGenEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_OnSubFrameLabelDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		public void remove_OnSubFrameLabel(_IZGenEvents_OnSubFrameLabelEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (index < count)
					{
						_IZGenEvents_SinkHelper sinkHelper;
						while (true)
						{
							sinkHelper = (_IZGenEvents_SinkHelper)m_aEventSinkHelpers[index];
							if (sinkHelper.m_OnSubFrameLabelDelegate != null && sinkHelper.m_OnSubFrameLabelDelegate.Equals(value))
							{
								break;
							}
							index++;
							if (index >= count)
							{
								return;
							}
						}
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		public void add_OnSubBackgroundColor(_IZGenEvents_OnSubBackgroundColorEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IZGenEvents_SinkHelper sinkHelper = new _IZGenEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_OnSubBackgroundColorDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		public void remove_OnSubBackgroundColor(_IZGenEvents_OnSubBackgroundColorEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (index < count)
					{
						_IZGenEvents_SinkHelper sinkHelper;
						while (true)
						{
							sinkHelper = (_IZGenEvents_SinkHelper)m_aEventSinkHelpers[index];
							if (sinkHelper.m_OnSubBackgroundColorDelegate != null && sinkHelper.m_OnSubBackgroundColorDelegate.Equals(value))
							{
								break;
							}
							index++;
							if (index >= count)
							{
								return;
							}
						}
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		public void add_OnSubSound(_IZGenEvents_OnSubSoundEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IZGenEvents_SinkHelper sinkHelper = new _IZGenEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_OnSubSoundDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		public void remove_OnSubSound(_IZGenEvents_OnSubSoundEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (index < count)
					{
						_IZGenEvents_SinkHelper sinkHelper;
						while (true)
						{
							sinkHelper = (_IZGenEvents_SinkHelper)m_aEventSinkHelpers[index];
							if (sinkHelper.m_OnSubSoundDelegate != null && sinkHelper.m_OnSubSoundDelegate.Equals(value))
							{
								break;
							}
							index++;
							if (index >= count)
							{
								return;
							}
						}
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// eventSource must implement IConnectionPointContainer or the cast throws InvalidCastException. No
		/// connection is made until the first handler is added.
		/// </summary>
		public _IZGenEvents_EventProvider(object eventSource)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)eventSource;
		}
		
		/// <summary>
		/// ReleaseEventSinks lives in another part of this partial class. SuppressFinalize then
		/// skips finalization, because the sinks were already released.
		/// </summary>
		public void Dispose()
		{
			ReleaseEventSinks();
			GC.SuppressFinalize(this);
		}
	}
}
