using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace eldefen.Common.PDFLib
{
	/// <summary>
	/// The layer PDFControl talks to: it turns the control's calls (typed property ids, commands
	/// with mixed arguments, file, stream or memory output) into the calls of the engine interface
	/// CustomwPDFWrap, implemented by wRTF2PDFWrap.
	/// </summary>
	internal class wPDFWrap : IDisposable
	{
		private const string OUTPUT_STREAM = "<-OutputStream";

		private readonly CustomwPDFWrap m_Wrap = new wRTF2PDFWrap();
		private int m_env = wPDFDefines.WPDFW_INVALID_PDF_ENV;
		private MemoryStream m_MemFile;
		private MemoryStream m_EMFStream;
		private CallBack m_StreamWrite;
		private CallBack m_OwnStreamWrite;

		public int NewEnv()
		{
			m_env = m_Wrap.InitializeEngine();
			return m_env;
		}

		public void Dispose()
		{
			if (m_env != wPDFDefines.WPDFW_INVALID_PDF_ENV)
				m_Wrap.FinalizeEngine(m_env);
			m_env = wPDFDefines.WPDFW_INVALID_PDF_ENV;
		}

		public void SetStringProp(int env, wPDFDefines.eStringProps Name, string Value)
		{
			m_Wrap.SetSProp(env, (int)Name, Value);
		}

		public void SetIntProp(int env, wPDFDefines.eIntProps Name, int Value)
		{
			m_Wrap.SetIProp(env, (int)Name, Value);
		}

		/// <summary>
		/// The stream write callback is wrapped so that a memory document collects the data here.
		/// </summary>
		public void SetCallback(int env, wPDFDefines.eCallbackProps Name, CallBack Value)
		{
			if (Name == wPDFDefines.eCallbackProps.WPDFW_CTRL_PTR_STREAM_WRITE)
			{
				m_StreamWrite = Value;
				Value = m_OwnStreamWrite = new CallBack(StreamWrite);
			}
			m_Wrap.SetCallback(env, (int)Name, Value);
		}

		private void StreamWrite(int env, int number, IntPtr buffer, int bufsize)
		{
			if (m_MemFile == null)
				m_StreamWrite(env, number, buffer, bufsize);
			else
			{
				byte[] data = new byte[bufsize];
				Marshal.Copy(buffer, data, 0, bufsize);
				m_MemFile.Write(data, 0, bufsize);
			}
		}

		/// <summary>
		/// "&lt;-OutputStream" sends the PDF through the stream write callback.
		/// </summary>
		public bool BeginDoc(int env, string FileName)
		{
			m_MemFile = null;
			bool bStream = (FileName == OUTPUT_STREAM);
			return m_Wrap.BeginDoc(env, bStream ? null : FileName, bStream);
		}

		/// <summary>
		/// A memory document (WPDFW_MEM_FILE), read back through FileReadResultBuffer.
		/// </summary>
		public bool BeginDoc(int env, int MemFile)
		{
			m_MemFile = new MemoryStream();
			return m_Wrap.BeginDoc(env, null, true);
		}

		public void EndDoc(int env)
		{
			m_Wrap.EndDoc(env);
		}

		public bool StartPage(int env, int Width, int Height, bool Landscape)
		{
			m_Wrap.StartPage(env, Width, Height, Landscape ? 90 : 0);
			return true;
		}

		public void EndPage(int env)
		{
			m_Wrap.EndPage(env);
		}

		public int StartWatermark(int env, int Width, int Height, string Name)
		{
			m_Wrap.StartWatermark(env, Name, Width, Height);
			return wPDFDefines.WPDFW_TRUE;
		}

		public IntPtr GetDC(int env)
		{
			return m_Wrap.GetDC(env);
		}

		public bool SetReferenceHDC(int env, IntPtr HDC)
		{
			m_Wrap.SetIProp(env, (int)wPDFDefines.eIntProps.WPDFW_CTRL_INT_REFERENCE_DC, unchecked((int)HDC.ToInt64()));
			return true;
		}

		/// <summary>
		/// Debug metafiles are recorded into this stream; EndGraphic hands them to the engine.
		/// </summary>
		public void SetEMFStream(int env, MemoryStream EMFStream)
		{
			m_EMFStream = EMFStream;
		}

		public void EndGraphic(int env, bool bReference)
		{
			if (!bReference && m_EMFStream != null && m_EMFStream.Length > 0)
			{
				byte[] data = m_EMFStream.ToArray();
				IntPtr p = Marshal.AllocHGlobal(data.Length);
				Marshal.Copy(data, 0, p, data.Length);
				m_Wrap.DrawMetafileBuf(env, p, data.Length, 0, 0, 0, 0, 0, 0);
				Marshal.FreeHGlobal(p);
			}
			m_EMFStream = null;
		}

		public Bitmap AdjustImageResolution(Image image, float xres, float yres)
		{
			Bitmap bm = new Bitmap(image);
			bm.SetResolution(xres, yres);
			return bm;
		}

		/// <summary>
		/// Returns the image scaled to w x h; its Tag holds the place on the page.
		/// </summary>
		public Image AdjustImageResolution(Image image, int x, int y, int w, int h)
		{
			Bitmap bm = new Bitmap(image, Math.Max(w, 1), Math.Max(h, 1));
			bm.Tag = new Rectangle(x, y, w, h);
			return bm;
		}

		public int Control(wPDFDefines.eCommand id, int env, IntPtr Buffer = default(IntPtr), params object[] args)
		{
			return Control((int)id, env, Buffer, args);
		}

		/// <summary>
		/// Images go to DrawBMP, clones to DrawBitmapClone; any other command goes to ExecXCommand
		/// with a buffer or to ExecCommand with its first number and first text.
		/// </summary>
		public int Control(int id, int env, IntPtr Buffer = default(IntPtr), params object[] args)
		{
			args = args ?? new object[0];
			Image img = args.OfType<Image>().FirstOrDefault();
			if (id == (int)wPDFDefines.eCommand.WPDFW_CMD_DRAWIMAGE && img != null)
			{
				Rectangle r = (img.Tag is Rectangle) ? (Rectangle)img.Tag : new Rectangle(0, 0, img.Width, img.Height);
				return m_Wrap.DrawBMP(env, r.X, r.Y, r.Width, r.Height, new Bitmap(img).GetHbitmap());
			}
			int[] n = args.Where(a => a is int || a is float || a is double || a is uint).Select(a => Convert.ToInt32(a)).ToArray();
			if (id == (int)wPDFDefines.eCommand.WPDFW_CMD_DRAWIMAGECLONE)
				return m_Wrap.DrawBitmapClone(env, n[0], n[1], n[2], n[3], n[4]);
			int nValue = n.Length > 0 ? n[0] : 0;
			if (Buffer != IntPtr.Zero)
				return m_Wrap.ExecXCommand(env, id, nValue, Buffer, n.Length > 1 ? n[1] : 0);
			string Text = args.OfType<string>().FirstOrDefault();
			return m_Wrap.ExecCommand(env, id, nValue, Text, Text == null ? 0 : Text.Length);
		}

		/// <summary>
		/// The engine writes the two sizes as doubles into the buffer.
		/// </summary>
		public int Control(wPDFDefines.eCommand id, int env, IntPtr Buffer, int Value, out double w, out double h, string Text)
		{
			IntPtr p = Marshal.AllocHGlobal(2 * sizeof(double));
			try
			{
				int ret = m_Wrap.ExecXCommand(env, (int)id, Value, p, 2 * sizeof(double));
				double[] wh = new double[2];
				Marshal.Copy(p, wh, 0, 2);
				w = wh[0];
				h = wh[1];
				return ret;
			}
			finally
			{
				Marshal.FreeHGlobal(p);
			}
		}

		public object GetInterface(int env, int Id)
		{
			IntPtr p = new IntPtr(m_Wrap.ExecXCommand(env, Id, 0, IntPtr.Zero, 0));
			return (p == IntPtr.Zero) ? null : Marshal.GetObjectForIUnknown(p);
		}

		public byte[] FileReadResultBuffer
		{
			get { return (m_MemFile == null) ? null : m_MemFile.ToArray(); }
		}

		public string FileReadResult
		{
			get { return (m_MemFile == null) ? null : Encoding.Default.GetString(m_MemFile.ToArray()); }
		}
	}
}
