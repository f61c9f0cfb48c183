using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace eldefen.WinTOTAL.Controls
{
	/// <summary>
	/// Tells when a drive is plugged in (DeviceArrived) or taken out (DeviceRemoved). Windows sends
	/// WM_DEVICECHANGE to the top-level windows; DetectDevices makes the hidden DetectorForm, whose
	/// window takes those messages and hands them to WndProc.
	/// </summary>
	public class DriveDetector
	{
		public delegate void DeviceEventHandler(object sender, DriveDetectorEventArgs e);

		public event DeviceEventHandler DeviceArrived;
		public event DeviceEventHandler DeviceRemoved;

		private const int WM_DEVICECHANGE = 0x0219;
		private const int DBT_DEVICEARRIVAL = 0x8000;
		private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
		private const int DBT_DEVTYP_VOLUME = 0x0002;

		private DetectorForm m_oDetectorForm;

		/// <summary>
		/// Starts listening, once: the form's window handle is made without showing the form, as a
		/// hidden top-level window gets the device broadcasts too.
		/// </summary>
		public void DetectDevices()
		{
			if (this.m_oDetectorForm != null)
				return;

			this.m_oDetectorForm = new DetectorForm(this);
			IntPtr hWnd = this.m_oDetectorForm.Handle;
		}

		/// <summary>
		/// A volume's arrival or removal raises the event with its drive, e.g. "E:\". The volume is the
		/// lowest bit of dbcv_unitmask in the DEV_BROADCAST_VOLUME at LParam (bit 0 is A:).
		/// </summary>
		public void WndProc(ref Message m)
		{
			if (m.Msg != WM_DEVICECHANGE || m.LParam == IntPtr.Zero)
				return;

			int nEvent = m.WParam.ToInt32();
			if (nEvent != DBT_DEVICEARRIVAL && nEvent != DBT_DEVICEREMOVECOMPLETE)
				return;

			if (Marshal.ReadInt32(m.LParam, 4) != DBT_DEVTYP_VOLUME)
				return;

			int nUnitMask = Marshal.ReadInt32(m.LParam, 12);
			int nDrive = 0;
			while (nDrive < 26 && (nUnitMask & (1 << nDrive)) == 0)
				nDrive++;
			if (nDrive == 26)
				return;

			DriveDetectorEventArgs e = new DriveDetectorEventArgs();
			e.Drive = (char)('A' + nDrive) + ":\\";

			DeviceEventHandler handler = nEvent == DBT_DEVICEARRIVAL ? this.DeviceArrived : this.DeviceRemoved;
			if (handler != null)
				handler(this, e);
		}
	}
}
