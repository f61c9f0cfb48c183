/*
 * Defines the rendering contracts. The two flag enums give each member its own bit, so members
 * combine by OR: IconAndForm is Icon | Form, 0x3. ISideBySideHeader exposes header text, an image,
 * focus and column placement over a WinForms control. IDragDropEnabled carries a drag flag.
 * IDevice gives a render target's control, ids, origin offsets, scale, read-only state, render
 * flags, render mode and device type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ReportLibrary.Engines.Reporting;

namespace ReportLibrary.Engines.Rendering;

[Flags]
public enum QuickNoteVisibility
{
	None = 0x0,
	Icon = 0x1,
	Form = 0x2,
	IconAndForm = 0x3
}

[Flags]
public enum FieldSelectionAttributes
{
	None = 0x0,
	Field = 0x1,
	CaretIndex = 0x2,
	SelectionStart = 0x4,
	SelectionLength = 0x8
}

public interface ISideBySideHeader
{
	string MarketArea { get; set; }

	Image Image { get; set; }

	string Price { get; set; }

	string Address { get; set; }

	bool GetMarketAreaFocused();

	void SetMarketAreaFocus();

	/// <summary>The control the header is drawn on.</summary>
	Control control { get; }

	/// <summary>Places the header over its column.</summary>
	void SetColumn(int column);
}

public interface IDragDropEnabled
{
	bool IsDragging { get; set; }
}

public interface IDevice
{
	WaterMark WaterMarkData { get; set; }

	bool WaterMarkOnBottom { get; set; }

	PrinterMargin DocumentMargins { get; set; }

	Control ControlInstance { get; }

	Guid SelectionID { get; }

	Guid ID { get; }

	double DeviceLeftOriginOffset { get; set; }

	double DeviceTopOriginOffset { get; set; }

	double RenderScale { get; set; }

	bool FullRenderMode { get; }

	bool ReadOnly { get; set; }

	RenderFlagsTypes RenderFlags { get; set; }

	ReportEngine.RenderModes GetRenderMode();

	ReportEngine.DeviceTypes GetDeviceType();
}
