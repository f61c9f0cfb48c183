/*
 * Gives the PDF library a uniform set of engine calls in two layers: an abstract base that
 * declares every operation and a concrete control class whose overrides do no work. The members
 * take an int environment value as their first argument, except SetLicenseKey and
 * InitializeEngine, which return an int. In this implementation every call returns 0, false or
 * IntPtr.Zero, or does nothing at all. No fields are shared, so calls can be made in any order
 * without effect.
 */
using System;
using System.Runtime.CompilerServices;

namespace eldefen.Common.PDFLib
{
	//  prototypes 

	internal abstract class CustomwPDFWrap {
		
		/// <summary>
		/// Being protected, the constructor can only run as part of building a derived class, and
		/// the class has no fields for it to set up.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected CustomwPDFWrap() {}

		/// <summary>
		/// Returns an int status to the caller; the overrides decide its meaning.
		/// </summary>
		public abstract int SetLicenseKey(UInt32 Number, String Name, String Code);

		/// <summary>
		/// The only member with no parameters that returns an int, so its result is the natural
		/// candidate for the env argument the later calls take.
		/// </summary>
		public abstract int InitializeEngine();

		public abstract void FinalizeEngine(int env);

		public abstract bool BeginDoc(int env, String fileName, bool UseStream);

		public abstract void EndDoc(int env);

		public abstract void StartPage(int env, 
			int Width,  
			int Height, 
			int Rotation);

		public abstract void EndPage(int env);

		public abstract void StartWatermark(int env,
			String Name,
			int Width,
			int Height);

		public abstract void EndWatermark(int env);

		public abstract  void DrawWatermark(int env,
			String Name,
			int Rotation);

		public abstract IntPtr GetDC(int env);

		public abstract void DrawMetafile(int env,
			IntPtr meta,
			int x, int y, int w, int h,
			int xres, int yres);

		/// <summary>
		/// Takes the metafile data as a pointer plus an explicit byte length, unlike DrawMetafile,
		/// which takes only a pointer.
		/// </summary>
		public abstract void DrawMetafileBuf(int env,
			IntPtr meta_h_global,
			int buflen,
			int x, int y, int w, int h,
			int xres, int yres);

		public abstract int DrawBMP(int env,
			int x, int y, int w, int h,
			IntPtr BitmapHandle);

		/// <summary>
		/// The caller passes both the target box (x, y, w, h) and the image's own jpeg_w and
		/// jpeg_h, with buflen given separately from the array.
		/// </summary>
		public abstract int DrawJPEG(int env,
			int x, int y, int w, int h,
			int jpeg_w, int jpeg_h,
			Byte[] buffer, int buflen);

		public abstract int DrawBitmapFile(int env,
			int x, int y, int w, int h,
			String FileName);

		public abstract int DrawBitmapClone(int env,
			int x, int y, int w, int h,
			int BitmapID);

		public abstract void SetSProp(int env, int id,
			String Value);

		public abstract void SetIProp(int env, int id,
			int Value);

		/// <summary>
		/// Receives a CallBack delegate; any implementation that keeps it must hold the reference
		/// itself.
		/// </summary>
		public abstract void SetCallback(int env, int id,
			CallBack PDFCallback);

		public abstract int ExecCommand(int env, int id,
			int Value, String Text, int TextLen);

		public abstract int ExecXCommand(int env, int id,
			int Value, IntPtr Buffer, int BufferLen);

		public abstract int ExecEmbCommand(int env,
			int Value, 
			EmDataRec data);

	};

	//  control 

	internal class wPDFControlWrap : CustomwPDFWrap{
		/// <summary>
		/// NoInlining here, as on each override, makes the JIT keep the method as a separate call
		/// instead of folding its empty body into the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public wPDFControlWrap() {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int SetLicenseKey(UInt32 Number, String Name, String Code) {
			// Always reports 0, whatever key is passed.
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int InitializeEngine() {
			// Returns 0, so code that keeps this value as env passes 0 to each later call.
			return 0;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void FinalizeEngine(int env) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool BeginDoc(int env, String fileName, bool UseStream) {
			// Always false, so callers that check the result see every document start fail.
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void EndDoc(int env) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void StartPage(int env,
			int Width, int Height, int Rotation) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void EndPage(int env) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void StartWatermark(int env,
			String Name, int Width, int Height) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void EndWatermark(int env) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void DrawWatermark(int env,
			String Name, int Rotation) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IntPtr GetDC(int env) {
			// Callers receive a null handle and must not draw through it.
			return IntPtr.Zero;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void DrawMetafile(int env,
			IntPtr meta, int x, int y, int w, int h,
			int xres, int yres) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void DrawMetafileBuf(int env,
			IntPtr meta_h_global, int buflen,
			int x, int y, int w, int h,
			int xres, int yres) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int DrawBMP(int env, int x, int y, int w, int h,
			IntPtr BitmapHandle) {
			// The image drawing overrides all return 0 and read none of their arguments.
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int DrawJPEG(int env,
			int x, int y, int w, int h,
			int jpeg_w, int jpeg_h,
			Byte[] buffer, int buflen) {
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int DrawBitmapFile(int env,
			int x, int y, int w, int h,
			String FileName) {
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int DrawBitmapClone(int env,
			int x, int y, int w, int h,
			int BitmapID) {
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SetSProp(int env, int id, String Value) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SetIProp(int env, int id, int Value) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SetCallback(int env, int id, CallBack PDFCallback) {
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int ExecCommand(int env, int id,
			int Value, String Text, int TextLen) {
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int ExecXCommand(int env, int id,
			int Value, IntPtr Buffer, int BufferLen) {
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int ExecEmbCommand(int env, int id,
			EmDataRec data) {
			return 0;
		}

	}
}
