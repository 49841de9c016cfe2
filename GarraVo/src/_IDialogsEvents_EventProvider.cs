/*
 * Wraps a COM connection point container and connects to the single connection point for one event
 * interface, keeping a list of sink helpers whose cookies are undone on teardown. The constructor
 * only stores the container; Init must run before any connection point or sink list exists, and
 * until then Finalize does nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace GarraVo
{
	internal sealed partial class _IDialogsEvents_EventProvider : _IDialogsEvents_Event, IDisposable
	{
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp;
			System.Guid g = new System.Guid(new byte[] { 0x92, 0x1E, 0xBF, 0x20, 0x60, 0x7A, 0xE0, 0x4D, 0x85, 0x81, 0xB5, 0x84, 0xA6, 0x09, 0xF0, 0xCC });
			// The GUID names the outgoing interface whose connection point is requested.
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		public _IDialogsEvents_EventProvider(object container)
		{
			// The cast throws if the object does not implement IConnectionPointContainer.
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
		}
		public void Dispose()
		{
			Finalize();
			System.GC.SuppressFinalize(this);
		}
		public void Finalize()
		{
			// Unadvises every sink helper's cookie on the connection point, then releases it.
			lock (this)
			{
				// Teardown that has already run, or Init that never ran, leaves this null, so
				// repeat calls do nothing.
				if (m_ConnectionPoint == null)
				{
					return;
				}
				foreach (_IDialogsEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
				}
				m_aEventSinkHelpers.Clear();
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
			}
		}
	}
}
