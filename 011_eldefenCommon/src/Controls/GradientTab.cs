/*
 * Models one tab of a gradient tab strip as plain data: label, width, an opaque tag, visibility,
 * docking flags and auto-sizing. Every setter raises PropertyChanging with the property name,
 * stores the value, then raises PropertyChanged, even when the new value equals the old one, so
 * listeners see both events around each assignment. The two events are backed by private delegate
 * fields through explicit add and remove accessors.
 */
namespace eldefen.Common.Controls {
	using System;
	using System.ComponentModel;

	public class GradientTab : INotifyPropertyChanging, INotifyPropertyChanged {

		const Int32 DefaultTabWidth = 70;
		const Int32 MinimumTabWidth = 25;

		#region Fields

		String text;
		Int32 width;
		Object tag;
		Boolean visible;
		Boolean isDockable;
		Boolean isDocked;
		Boolean autoSize;

		#endregion

		#region Properties

		public String Text {
			get { return this.text; }
			set {
				this.OnPropertyChanging( "Text" );
				this.text = value;
				this.OnPropertyChanged( "Text" );
			}
		}

		/// <summary>
		/// The DefaultValue attributes here match what the parameterless constructor assigns, so
		/// designer serialization can skip properties still at those values.
		/// </summary>
		[DefaultValue( DefaultTabWidth )]
		public Int32 Width {
			get { return this.width; }
			set {
				this.OnPropertyChanging( "Width" );
				this.width = value;
				this.OnPropertyChanged( "Width" );
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public Object Tag {
			get { return this.tag; }
			set {
				this.OnPropertyChanging( "Tag" );
				this.tag = value;
				this.OnPropertyChanged( "Tag" );
			}
		}

		[DefaultValue( true )]
		public Boolean Visible {
			get { return this.visible; }
			set {
				this.OnPropertyChanging( "Visible" );
				this.visible = value;
				this.OnPropertyChanged( "Visible" );
			}
		}

		[DefaultValue( false )]
		public Boolean IsDockable {
			get { return this.isDockable; }
			set {
				this.OnPropertyChanging( "IsDockable" );
				this.isDockable = value;
				this.OnPropertyChanged( "IsDockable" );
			}
		}

		[DefaultValue( true )]
		public Boolean IsDocked {
			get { return this.isDocked; }
			set {
				this.OnPropertyChanging( "IsDocked" );
				this.isDocked = value;
				this.OnPropertyChanged( "IsDocked" );
			}
		}

		[DefaultValue( true )]
		public Boolean AutoSize {
			get { return this.autoSize; }
			set {
				this.OnPropertyChanging( "AutoSize" );
				this.autoSize = value;
				this.OnPropertyChanged( "AutoSize" );
			}
		}

		#endregion

		event PropertyChangedEventHandler propertyChanged;
		event PropertyChangingEventHandler propertyChanging;

		public event PropertyChangedEventHandler PropertyChanged {
			add { this.propertyChanged += value; }
			remove { this.propertyChanged -= value; }
		}

		public event PropertyChangingEventHandler PropertyChanging {
			add { this.propertyChanging += value; }
			remove { this.propertyChanging -= value; }
		}

		/// <summary>
		/// With no subscribers the delegate field is null and nothing is raised; derived classes
		/// can override these hooks to observe every property change.
		/// </summary>
		protected virtual void OnPropertyChanging( String propertyName ) {
			if ( this.propertyChanging != null ) {
				this.propertyChanging( this, new PropertyChangingEventArgs( propertyName ) );
			}
		}

		protected virtual void OnPropertyChanged( String propertyName ) {
			if ( this.propertyChanged != null ) {
				this.propertyChanged( this, new PropertyChangedEventArgs( propertyName ) );
			}
		}

		public GradientTab() {
			this.text = "New Tab";
			this.width = DefaultTabWidth;
			this.visible = true;
			this.isDockable = false;
			this.isDocked = true;
			this.autoSize = true;
		}

		/// <summary>
		/// Runs the parameterless constructor first for the other defaults, then sets text and
		/// width; width is raised to MinimumTabWidth, so 10 becomes 25 while 100 stays 100. The
		/// Width setter has no such floor.
		/// </summary>
		public GradientTab( String text, Int32 width ) : this() {
			this.text = text;

			if ( width < MinimumTabWidth ) {
				width = MinimumTabWidth;
			}

			this.width = width;
		}

		/// <summary>
		/// Returns the label, so lists show tabs by their text; null if Text was set to null.
		/// </summary>
		public override string ToString() {
			return this.text;
		}

	}

}
