/*
 * Renders a report page by driving its PageCommand until the command reports it is done, and
 * satisfies the rest of IDevice with stored fields or fixed answers. RenderPage calls Begin on the
 * page once, then calls RunCommand repeatedly. Properties such as the watermark, margins, scale,
 * flags and read-only state only store what callers assign. The origin offsets, control instance,
 * render mode and device type return fixed values.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using eldefen.Common.Library;
using System.Runtime.CompilerServices;

namespace ReportLibrary.Engines.Rendering
{
	public class PageRenderDevice : IDevice
	{
		/// <summary>
		/// Static, so one value is shared by every instance of this device.
		/// </summary>
		public static PrinterDevice sm_DefaultPrinter;
		/// <summary>
		/// Backs both ID and SelectionID, so assigning ID also changes SelectionID.
		/// </summary>
		private Guid m_gID;
		private double m_dRenderScale;
		private WaterMark m_WaterMarkData;
		private bool m_bWaterMarkOnBottom;
		private PrinterMargin m_DocumentMargins;
		private RenderFlagsTypes m_RenderFlags;
		private bool m_bReadOnly;

		private Reporting.Commands.PageCommand m_Page;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PageRenderDevice(Reporting.Commands.PageCommand a_PageCommand)
		{
			m_Page = a_PageCommand;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PageRenderDevice(Reporting.Commands.PageCommand a_PageCommand, IDevice a_CopyDevice)
		{
			m_Page = a_PageCommand;
		}

		public WaterMark WaterMarkData
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_WaterMarkData; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { m_WaterMarkData = value; }
		}
		
		public bool WaterMarkOnBottom
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_bWaterMarkOnBottom; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { m_bWaterMarkOnBottom = value; }
		}

		public PrinterMargin DocumentMargins
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_DocumentMargins; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { m_DocumentMargins = value; }
		}

		/// <summary>
		/// This device has no control, so callers always receive null.
		/// </summary>
		public Control ControlInstance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
		}

		public Guid SelectionID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_gID; }
		}

		public Guid ID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_gID; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { m_gID = value; }
		}
		
		/// <summary>
		/// Always 0; the setter discards what it is given, so the device has no origin shift.
		/// </summary>
		public double DeviceLeftOriginOffset
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return 0; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {}
		}

		public double DeviceTopOriginOffset
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return 0; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {}
		}

		public double RenderScale
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_dRenderScale; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { m_dRenderScale = value; }
		}

		public bool FullRenderMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return true; }
		}
		
		public bool ReadOnly
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_bReadOnly; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { m_bReadOnly = value; }
		}
		
		public RenderFlagsTypes RenderFlags
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_RenderFlags; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { m_RenderFlags = value;	}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetFullRefreshCycleRefreshNeeded()
		{}

		/// <summary>
		/// Always reports Input mode, whatever RenderFlags or ReadOnly hold.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Engines.Reporting.ReportEngine.RenderModes GetRenderMode()
		{
			return Engines.Reporting.ReportEngine.RenderModes.Input;
		}

		/// <summary>
		/// Always reports the Null device type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Engines.Reporting.ReportEngine.DeviceTypes GetDeviceType()
		{
			return Engines.Reporting.ReportEngine.DeviceTypes.Null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int RenderPage(Graphics graphics, bool bInThread)
		{
			// The loop below runs at least once because the flag starts true, so this Failed value
			// is always replaced by a RunCommand result.
			int nResult	= (int) Engines.Reporting.ReportEngine.ResultCodes.Failed;
			var bComplete = true;

			// Begin must run before the first RunCommand call.
			m_Page.Begin();

			// RunCommand updates the flag through ref, and the loop stops only once it sets the
			// flag to false.
			while (bComplete)
			{
				if (bInThread)
				{
					// Sleep(0) gives up the rest of the time slice to other ready threads between
					// steps when rendering runs on a worker thread.
					Thread.Sleep(0);
				}

				nResult = (int) m_Page.RunCommand(ref bComplete);
			}

			// Returns the result code of the last RunCommand call, cast to int.
			return nResult;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int RenderPage(Graphics graphics, Engines.Reporting.Commands.BaseCommand a_CommandToRender, bool bInThread)
		{
			return 0;
		}
	}
}
