using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Xml.Xsl;
using System.Xml.Schema;
using System.IO;



using ReportLibrary.Engines.Rendering;
using ReportLibrary.Engines.Reporting.Commands;


namespace ReportLibrary.Engines.Reporting
{
	/// <summary> Provides response to reporting events. </summary>
	public partial class ReportEngine : IDisposable
	{
		#region Event Handler Delegates

		/// <summary>
		///  OnMouseDown handler.
		/// </summary>
		public event OnMouseDownHandler OnMouseDown
		{
			// The add and remove accessors share the InEvent flag with the raise methods. A
			// subscribe or unsubscribe made while any handler is running is applied at once and
			// leaves the flag set; the call already dispatching keeps its own handler list, so
			// the change takes effect from the next raise.
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnMouseDown += value;
				else
				{
					// InEvent is a plain bool, not a lock. NoInlining only keeps the accessor from
					// being inlined and takes no lock, so the flag gives no exclusion between
					// threads.
					this.InEvent = true;
					m_OnMouseDown += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnMouseDown -= value;
				else
				{
					this.InEvent = true;
					m_OnMouseDown -= value;
					this.InEvent = false;
				}
			}
		}
		
		/// <summary>
		/// Event raised when mouse button is pressed down
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MouseDown( Control a_Control, BaseFieldCommand a_Field, double a_dX, double a_dY, MouseButtons a_mbButton )
		{
			// Re-entrancy guard shared by every guarded raise method. If another engine event is
			// already being handled, the call is only recorded in EventsCache under a text key and
			// returns at once, and no handler runs. The flag is set before the handler runs and
			// cleared after it, so anything the handler raises on this engine is queued rather
			// than nested.
			if( this.InEvent )
			{
				// Queued mouse events record only a key, not the control, field, position or
				// button.
				EventsCache.Enqueue( "MethodImplOptions.Synchronized MouseDown" );
				return;
			}
			else
				this.InEvent = true;

			try
			{
				if( m_OnMouseDown != null )
					m_OnMouseDown( a_Control, a_Field, a_dX, a_dY, a_mbButton );
			}
			finally
			{
				// Clearing the flag is what lets the next event dispatch instead of being queued.
				// Every path that set InEvent must reach this line.
				this.InEvent = false;
			}
		}
		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		///  OnMouseUp handler.
		/// </summary>
		public event OnMouseUpHandler OnMouseUp
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnMouseUp += value;
				else
				{
					this.InEvent = true;
					m_OnMouseUp += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnMouseUp -= value;
				else
				{
					this.InEvent = true;
					m_OnMouseUp -= value;
					this.InEvent = false;
				}
			}
		}
		
		/// <summary>
		/// Event raised when mouse button is released.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MouseUp( Control a_Control, BaseFieldCommand a_Field, double a_dX, double a_dY, MouseButtons a_mbButton )
		{
			if( this.InEvent )
			{
				EventsCache.Enqueue( "MethodImplOptions.Synchronized MouseUp" );
				return;
			}
			else
				this.InEvent = true;

			if( m_OnMouseUp != null )
				m_OnMouseUp( a_Control, a_Field, a_dX, a_dY, a_mbButton );

			this.InEvent = false;
		}
		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		///  OnMouseClick handler.
		/// </summary>
		public event OnMouseClickHandler OnMouseClick
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnMouseClick += value;
				else
				{
					this.InEvent = true;
					m_OnMouseClick += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnMouseClick -= value;
				else
				{
					this.InEvent = true;
					m_OnMouseClick -= value;
					this.InEvent = false;
				}
			}
		}

		/// <summary>
		/// Event raised when a mouse button is clicked
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MouseClick( Control a_Control, BaseFieldCommand a_Field, double a_dX, double a_dY, MouseButtons a_mbButton )
		{
			if( this.InEvent )
			{
				EventsCache.Enqueue( "MethodImplOptions.Synchronized MouseClick" );
				return;
			}
			else
				this.InEvent = true;

			if( m_OnMouseClick != null )
				m_OnMouseClick( a_Control, a_Field, a_dX, a_dY, a_mbButton );

			this.InEvent = false;
		}
		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		///  OnHyperlinkClick handler.
		/// </summary>
		public event OnHyperlinkClickHandler OnHyperlinkClick
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnHyperlinkClick += value;
				else
				{
					this.InEvent = true;
					m_OnHyperlinkClick += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnHyperlinkClick -= value;
				else
				{
					this.InEvent = true;
					m_OnHyperlinkClick -= value;
					this.InEvent = false;
				}
			}
		}

		/// <summary>
		/// Event raised when hyperlink clicked on
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HyperlinkClick( Control a_Control, BaseCommand a_TextCommand, string strURL, double a_dX, double a_dY, MouseButtons a_mbButton )
		{
			if( this.InEvent )
			{
				// A queued hyperlink click records neither the URL nor the position.
				EventsCache.Enqueue( "MethodImplOptions.Synchronized HyperlinkClick" );
				return;
			}
			else
				this.InEvent = true;

			if( m_OnHyperlinkClick != null )
				m_OnHyperlinkClick( a_Control, a_TextCommand, strURL, a_dX, a_dY, a_mbButton );

			this.InEvent = false;
		}
		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		///  OnFieldRightClick handler.
		/// </summary>
		public event OnFieldRightClickHandler OnFieldRightClick
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnFieldRightClick += value;
				else
				{
					this.InEvent = true;
					m_OnFieldRightClick += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnFieldRightClick -= value;
				else
				{
					this.InEvent = true;
					m_OnFieldRightClick -= value;
					this.InEvent = false;
				}
			}
		}

		/// <summary>
		/// Returns true if right click field event was handled
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool FieldRightClick( Control a_Control, BaseFieldCommand a_Field, double a_dX, double a_dY )
		{
			if( this.InEvent )
			{
				EventsCache.Enqueue( "MethodImplOptions.Synchronized FieldRightClick" );
				// A queued right click returns false, the same answer as when no handler claims
				// the click, so the result alone does not show whether the host saw it.
				return false;
			}
			else
				this.InEvent = true;

			// Defaults to false, so with no subscriber the click counts as not handled.
			bool bClickHandled = false;

			if( m_OnFieldRightClick != null )
				bClickHandled = m_OnFieldRightClick( a_Control, a_Field, a_dX, a_dY );

			this.InEvent = false;
			return( bClickHandled );
		}
		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		///  OnMouseDoubleClick handler.
		/// </summary>
		public event OnMouseDoubleClickHandler OnMouseDoubleClick
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnMouseDoubleClick += value;
				else
				{
					this.InEvent = true;
					m_OnMouseDoubleClick += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnMouseDoubleClick -= value;
				else
				{
					this.InEvent = true;
					m_OnMouseDoubleClick -= value;
					this.InEvent = false;
				}
			}
		}

		/// <summary>
		/// Event raised when mouse left button is double clicked
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MouseDoubleClick( Control a_Control, BaseFieldCommand a_Field, double a_dX, double a_dY, MouseButtons a_mbButton )
		{
			if( this.InEvent )
			{
				EventsCache.Enqueue( "MethodImplOptions.Synchronized MouseDoubleClick" );
				return;
			}
			else
				this.InEvent = true;

			if( m_OnMouseDoubleClick != null )
				m_OnMouseDoubleClick( a_Control, a_Field, a_dX, a_dY, a_mbButton );

			this.InEvent = false;
		}
		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		/// OnPreLoadImage handler
		/// </summary>
		public event OnPreLoadImageHandler OnPreLoadImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnPreLoadImage += value;
				else
				{
					this.InEvent = true;
					m_OnPreLoadImage += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnPreLoadImage -= value;
				else
				{
					this.InEvent = true;
					m_OnPreLoadImage -= value;
					this.InEvent = false;
				}
			}
		}

		/// <summary>
		/// Event raised when an image is about to be loaded from url. This allowd the 
		/// client to change the url if necessary.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public void PreLoadImage( object sender, LoadImageEventArgs e )
		{
			if( this.InEvent )
			{
				EventsCache.Enqueue( "MethodImplOptions.Synchronized PreLoadImage" );
				return;
			}
			else
				this.InEvent = true;

			if( m_OnPreLoadImage != null )
				m_OnPreLoadImage( sender, e );

			this.InEvent = false;
		}

		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		///  OnDragDrop handler.
		/// </summary>
		public event OnDragDropHandler OnDragDrop
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnDragDrop += value;
				else
				{
					this.InEvent = true;
					m_OnDragDrop += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnDragDrop -= value;
				else
				{
					this.InEvent = true;
					m_OnDragDrop -= value;
					this.InEvent = false;
				}
			}
		}

		/// <summary>
		/// Event raised when field drag/drop occurs
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DragDrop( Control a_Control, BaseFieldCommand a_Field )
		{
			if( this.InEvent )
			{
				EventsCache.Enqueue( "MethodImplOptions.Synchronized DragDrop" );
				return;
			}
			else
				this.InEvent = true;

			if( m_OnDragDrop != null )
				m_OnDragDrop( a_Control, a_Field );

			this.InEvent = false;
		}
		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		///  OnMouseLeftClick handler.
		/// </summary>
		public event OnMouseLeftClickHandler OnMouseLeftClick
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnMouseLeftClick += value;
				else
				{
					this.InEvent = true;
					m_OnMouseLeftClick += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnMouseLeftClick -= value;
				else
				{
					this.InEvent = true;
					m_OnMouseLeftClick -= value;
					this.InEvent = false;
				}
			}
		}

		/// <summary>
		/// Event raised when mouse left button is clicked
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MouseLeftClick( Control a_Control, BaseFieldCommand a_Field, double a_dX, double a_dY )
		{
			if( this.InEvent )
			{
				EventsCache.Enqueue( "MethodImplOptions.Synchronized MouseLeftClick" );
				return;
			}
			else
				this.InEvent = true;

			if( m_OnMouseLeftClick != null )
				m_OnMouseLeftClick( a_Control, a_Field, a_dX, a_dY );

			this.InEvent = false;
		}
		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		///  OnMouseRightClick handler.
		/// </summary>
		public event OnMouseRightClickHandler OnMouseRightClick
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnMouseRightClick += value;
				else
				{
					this.InEvent = true;
					m_OnMouseRightClick += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnMouseRightClick -= value;
				else
				{
					this.InEvent = true;
					m_OnMouseRightClick -= value;
					this.InEvent = false;
				}
			}
		}

		/// <summary>
		/// Event raised when mouse right button is clicked
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MouseRightClick( Control a_Control, BaseFieldCommand a_Field, double a_dX, double a_dY )
		{
			if( this.InEvent )
			{
				EventsCache.Enqueue( "MethodImplOptions.Synchronized MouseRightClick" );
				return;
			}
			else
				this.InEvent = true;

			if( m_OnMouseRightClick != null )
				m_OnMouseRightClick( a_Control, a_Field, a_dX, a_dY );

			this.InEvent = false;
		}
		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		///  OnMouseHover handler.
		/// </summary>
		public event OnMouseHoverHandler OnMouseHover
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnMouseHover += value;
				else
				{
					this.InEvent = true;
					m_OnMouseHover += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnMouseHover -= value;
				else
				{
					this.InEvent = true;
					m_OnMouseHover -= value;
					this.InEvent = false;
				}
			}
		}

		/// <summary>
		/// Event raised when mouse stays in the same place for a 
		/// brief period of time
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MouseHover( Control a_Control, BaseFieldCommand a_Field, double a_dX, double a_dY )
		{
			if( this.InEvent )
			{
				EventsCache.Enqueue( "MethodImplOptions.Synchronized MouseHover" );
				return;
			}
			else
				this.InEvent = true;

			if( m_OnMouseHover != null )
				m_OnMouseHover( a_Control, a_Field, a_dX, a_dY );

			this.InEvent = false;
		}
		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		///  OnMouseEnter handler.
		/// </summary>
		public event OnMouseEnterHandler OnMouseEnter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnMouseEnter += value;
				else
				{
					this.InEvent = true;
					m_OnMouseEnter += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnMouseEnter -= value;
				else
				{
					this.InEvent = true;
					m_OnMouseEnter -= value;
					this.InEvent = false;
				}
			}
		}

		/// <summary>
		/// Event raised when mouse first enters this object
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MouseEnter( Control a_Control, BaseFieldCommand a_Field, double a_dX, double a_dY )
		{
			if( this.InEvent )
			{
				EventsCache.Enqueue( "MethodImplOptions.Synchronized MouseEnter" );
				return;
			}
			else
				this.InEvent = true;

			if( m_OnMouseEnter != null )
				m_OnMouseEnter( a_Control, a_Field, a_dX, a_dY );

			this.InEvent = false;
		}
		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		///  OnMouseLeave handler.
		/// </summary>
		public event OnMouseLeaveHandler OnMouseLeave
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnMouseLeave += value;
				else
				{
					this.InEvent = true;
					m_OnMouseLeave += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnMouseLeave -= value;
				else
				{
					this.InEvent = true;
					m_OnMouseLeave -= value;
					this.InEvent = false;
				}
			}
		}

		/// <summary>
		/// Event raised when mouse leaves this object
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MouseLeave( Control a_Control, BaseFieldCommand a_Field, double a_dX, double a_dY )
		{
			if( this.InEvent )
			{
				EventsCache.Enqueue( "MethodImplOptions.Synchronized MouseLeave" );
				return;
			}
			else
				this.InEvent = true;

			if( m_OnMouseLeave != null )
				m_OnMouseLeave( a_Control, a_Field, a_dX, a_dY );

			this.InEvent = false;
		}
		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		/// PreCalcChain component handler.
		/// </summary>
		public event OnPreCalcChainHandler OnPreCalcChain
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnPreCalcChain += value;
				else
				{
					this.InEvent = true;
					m_OnPreCalcChain += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnPreCalcChain -= value;
				else
				{
					this.InEvent = true;
					m_OnPreCalcChain -= value;
					this.InEvent = false;
				}
			}
		}
		
		/// <summary>
		/// PreCalcChain - Fires whenever the user clicks to the Recalc button.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PreCalcChain( CalcCommand a_Command )
		{
			if( this.InEvent )
			{
				// The calc command is queued with the key so the entry identifies which
				// calculation was deferred.
				EventsCache.Enqueue( "MethodImplOptions.Synchronized PreCalcChain", a_Command );
				return;
			}
			else
				this.InEvent = true;

			if( m_OnPreCalcChain != null )
				m_OnPreCalcChain( a_Command );

			this.InEvent = false;
		}

		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		/// PostCalcChain component handler.
		/// </summary>
		public event OnPostCalcChainHandler OnPostCalcChain
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnPostCalcChain += value;
				else
				{
					this.InEvent = true;
					m_OnPostCalcChain += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnPostCalcChain -= value;
				else
				{
					this.InEvent = true;
					m_OnPostCalcChain -= value;
					this.InEvent = false;
				}
			}
		}

		/// <summary>
		/// PostCalcChain - Fires whenever the user clicks to the Recalc button.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PostCalcChain( CalcCommand a_Command )
		{
			if( this.InEvent )
			{
				// Queued with its command, like PreCalcChain.
				EventsCache.Enqueue( "MethodImplOptions.Synchronized PostCalcChain", a_Command );
				return;
			}
			else
				this.InEvent = true;

			if( null != m_OnPostCalcChain )
				m_OnPostCalcChain( a_Command );

			this.InEvent = false;
		}
		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		/// PostCalc Handler.
		/// </summary>
		public event OnPostCalcHandler OnPostCalc
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnPostCalc += value;
				else
				{
					this.InEvent = true;
					m_OnPostCalc += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnPostCalc -= value;
				else
				{
					this.InEvent = true;
					m_OnPostCalc -= value;
					this.InEvent = false;
				}
			}
		}
		/// <summary>
		/// PostCalc - Fires whenever a user selects a menu option and 
		/// the associated subsequent Calc() finishes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PostCalc( CalcCommand a_Command )
		{
			if( this.InEvent )
			{
				// Queued with its command, like PreCalcChain.
				EventsCache.Enqueue( "MethodImplOptions.Synchronized PostCalc", a_Command );
				return;
			}
			else
				this.InEvent = true;

			if( m_OnPostCalc != null )
				m_OnPostCalc( a_Command );

			this.InEvent = false;
		}

		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		/// PreCalc - Fires whenever the user clicks to the Recalc button.
		/// </summary>
		public event OnPreCalcHandler OnPreCalc
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnPreCalc += value;
				else
				{
					this.InEvent = true;
					m_OnPreCalc += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnPreCalc -= value;
				else
				{
					this.InEvent = true;
					m_OnPreCalc -= value;
					this.InEvent = false;
				}
			}
		}

		/// <summary>
		/// PreCalc - Fires whenever the user clicks to the Recalc button.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PreCalc( CalcCommand a_Command )
		{
			if( this.InEvent )
			{
				// Queued with its command, like PreCalcChain.
				EventsCache.Enqueue( "MethodImplOptions.Synchronized PreCalc", a_Command );
				return;
			}
			else
				this.InEvent = true;

			if( m_OnPreCalc != null )
				m_OnPreCalc( a_Command );

			this.InEvent = false;
		}
		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		/// OnComboBoxSelected handler.
		/// </summary>
		public event OnComboBoxSelectedHandler OnComboBoxSelected
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnComboBoxSelected += value;
				else
				{
					this.InEvent = true;
					m_OnComboBoxSelected += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnComboBoxSelected -= value;
				else
				{
					this.InEvent = true;
					m_OnComboBoxSelected -= value;
					this.InEvent = false;
				}
			}
		}

		/// <summary>
		/// Event raised when an item is selected from a combo box.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ComboBoxSelected( BaseFieldCommand a_Command, object a_Value, int nIndex )
		{
			// The InEvent check here is what turns the nested ComboBoxSelected described below
			// into a queued entry instead of a second handler call.
			if( this.InEvent )
			{
				// It's possible ComboBoxSelected is called during an ongoing 
				//  Form Render, which calls ResetParametersData, which causes another ComboBoxSelected,
				//  which would be trapped by this.InEvent part of the logic.
				object[] parameters = new object[3];
				// The three arguments are packed into one object array so the queued entry keeps
				// the command, the value and the index; nIndex is boxed.
				parameters[0] = a_Command;
				parameters[1] = a_Value;
				parameters[2] = nIndex;
				EventsCache.Enqueue( "MethodImplOptions.Synchronized ComboBoxSelected", parameters );
				return;
			}
			else
				this.InEvent = true;

			// With no subscriber nothing is dispatched, but the flag is still set and cleared.
			if( m_OnComboBoxSelected != null )
				m_OnComboBoxSelected( a_Command, a_Value, nIndex );

			this.InEvent = false;
			return;

		}
		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		/// OnPopulateComboBoxListValues handler.
		/// </summary>
		public event OnPopulateComboBoxListValuesHandler OnPopulateComboBoxListValues
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnPopulateComboBoxListValues += value;
				else
				{
					this.InEvent = true;
					m_OnPopulateComboBoxListValues += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnPopulateComboBoxListValues -= value;
				else
				{
					this.InEvent = true;
					m_OnPopulateComboBoxListValues -= value;
					this.InEvent = false;
				}
			}
		}

		/// <summary>
		/// Event raised when the list values of a combo box are populated
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PopulateComboBoxListValue( BaseFieldCommand a_Command, List<object> a_ValueList )
		{
			if( this.InEvent )
			{
				EventsCache.Enqueue( "MethodImplOptions.Synchronized PopulateComboBoxListValues", a_Command, a_ValueList );
				return;
			}
			else
				this.InEvent = true;

			// The handler receives the caller's list and can change its contents; that list is
			// what the caller then holds.
			if( m_OnPopulateComboBoxListValues != null )
				m_OnPopulateComboBoxListValues( a_Command, a_ValueList );

			this.InEvent = false;
		}
		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		///  OnComboBoxArrowEvent handler.
		/// </summary>
		public event OnComboBoxArrowEventHandler OnComboBoxArrowEvent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnComboBoxArrowPressed += value;
				else
				{
					this.InEvent = true;
					// These accessors write to m_OnComboBoxArrowPressed, which is the delegate
					// ComboBoxArrowEvent invokes.
					m_OnComboBoxArrowPressed += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnComboBoxArrowPressed -= value;
				else
				{
					this.InEvent = true;
					m_OnComboBoxArrowPressed -= value;
					this.InEvent = false;
				}
			}
		}

		/// <summary>
		/// Event raised when combo box button is pressed
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ComboBoxArrowEvent( BaseFieldCommand a_Command )
		{
			if( this.InEvent )
			{
				// Queued with the command whose arrow was pressed.
				EventsCache.Enqueue( "MethodImplOptions.Synchronized ComboBoxArrowEvent", a_Command );
				return;
			}
			else
				this.InEvent = true;

			if( m_OnComboBoxArrowPressed != null )
				m_OnComboBoxArrowPressed( a_Command );

			this.InEvent = false;
		}
		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		///  OnComboBoxMouseClick handler.
		/// </summary>
		public event OnComboBoxMouseClickHandler OnComboBoxMouseClick
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnComboBoxMouseClick += value;
				else
				{
					this.InEvent = true;
					m_OnComboBoxMouseClick += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnComboBoxMouseClick -= value;
				else
				{
					this.InEvent = true;
					m_OnComboBoxMouseClick -= value;
					this.InEvent = false;
				}
			}
		}

		/// <summary>
		/// Event raised when mouse left button is clicked on a ComboBox.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ComboBoxMouseClick( BaseFieldCommand a_Command, int nIndex, MouseEventArgs e )
		{
			if( this.InEvent )
			{
				// Unlike ComboBoxSelected, a queued combo click records no command, index or mouse
				// data.
				this.EventsCache.Enqueue( "MethodImplOptions.Synchronized ComboBoxMouseClick" );
				return;
			}
			else
				this.InEvent = true;

			// The selection handler and the left-click handler both run inside one InEvent span,
			// so any engine event either of them raises is queued, not dispatched.
			if( this.ComboBoxSelectedListenerInstalled )
			{
				// Only the left button counts. The value reported as selected is the command's
				// current TextProvider.Text, not an item looked up from nIndex. Both a_Command and
				// e are dereferenced, so neither may be null.
				if( m_OnComboBoxSelected != null && e.Button == System.Windows.Forms.MouseButtons.Left )
					m_OnComboBoxSelected( a_Command, a_Command.TextProvider.Text, nIndex );
			}

			// The handler gets no control (null) as its first argument, since the combo box
			// control is not passed here. The integer mouse coordinates from e widen to double.
			if( this.m_OnMouseLeftClick != null && e.Button == System.Windows.Forms.MouseButtons.Left )
				m_OnMouseLeftClick( null, a_Command, e.X, e.Y );

			this.InEvent = false;
		}

		/// <summary>
		/// True if caller has installed OnComboBoxSelected event
		/// </summary>
		public bool ComboBoxSelectedListenerInstalled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// True exactly when m_OnComboBoxSelected has at least one subscriber.
				// ComboBoxMouseClick checks it before raising the selection.
				return( m_OnComboBoxSelected != null );
			}
		}
		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		/// OnAllowDragDrop handler.
		/// </summary>
		public event OnAllowDragDropHandler OnAllowDragDrop
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnAllowDragDrop += value;
				else
				{
					this.InEvent = true;
					m_OnAllowDragDrop += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnAllowDragDrop -= value;
				else
				{
					this.InEvent = true;
					m_OnAllowDragDrop -= value;
					this.InEvent = false;
				}
			}
		}
		/// <summary>
		/// Fires whenever a field initiates a Drag/Drop and asks the host
		/// if they will allow it to happen or not.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AllowDragDrop( BaseFieldCommand a_Command, ref bool a_AllowDragDrop )
		{
			if( this.InEvent )
			{
				// A busy engine refuses the drop. Only the command is recorded in the queue, not
				// the flag.
				a_AllowDragDrop = false;
				object parameters = new object[] { a_Command };
				EventsCache.Enqueue( "MethodImplOptions.Synchronized AllowDragDrop", parameters );			
				return;
			}
			else
				this.InEvent = true;

			// Default to allow - AS delegate won't change if there
			//  is no handler.
			a_AllowDragDrop = true;

			// With no handler the flag stays true from the default above. A handler may set it
			// either way.
			if( m_OnAllowDragDrop != null )
				m_OnAllowDragDrop( a_Command, ref a_AllowDragDrop );

			this.InEvent = false;
		}
		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		/// OnPaste handler.
		/// </summary>
		public event OnPasteHandler OnPaste
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnPaste += value;
				else
				{
					this.InEvent = true;
					m_OnPaste += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnPaste -= value;
				else
				{
					this.InEvent = true;
					m_OnPaste -= value;
					this.InEvent = false;
				}
			}
		}
		/// <summary>
		/// Event raised when copy/paste text operation occurs
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Paste( BaseFieldCommand a_Command )
		{
			if( this.InEvent )
			{
				// Queued with the pasting command.
				EventsCache.Enqueue( "MethodImplOptions.Synchronized Paste", a_Command );			
				return;
			}
			else
				this.InEvent = true;

			if( m_OnPaste != null )
				m_OnPaste( a_Command );

			this.InEvent = false;
		}

		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		/// OnReportChanged handler.
		/// </summary>
		public event OnReportChangedHandler OnReportChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnReportChanged += value;
				else
				{
					this.InEvent = true;
					m_OnReportChanged += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnReportChanged -= value;
				else
				{
					this.InEvent = true;
					m_OnReportChanged -= value;
					this.InEvent = false;
				}
			}
		}

		/// <summary>
		/// Event raised when the report changes
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ReportChanged()
		{
			if( this.InEvent )
			{
				// Queued with its key only, since the event carries no arguments.
				EventsCache.Enqueue( "MethodImplOptions.Synchronized ReportChanged" );
				return;
			}
			else
				this.InEvent = true;

			if( m_OnReportChanged != null )
				m_OnReportChanged( true );

			this.InEvent = false;
		}
		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		/// OnCommandHideOnScreenChanged handler.
		/// </summary>
		public event OnCommandHideOnScreenChangedHanlder OnCommandHideOnScreenChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnCommandHideOnScreenChanged += value;
				else
				{
					this.InEvent = true;
					m_OnCommandHideOnScreenChanged += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnCommandHideOnScreenChanged -= value;
				else
				{
					this.InEvent = true;
					m_OnCommandHideOnScreenChanged -= value;
					this.InEvent = false;
				}
			}
		}

		/// <summary>
		/// Event raised when the command has changed the HideOnScreen property.
		/// In most cases the hosting application's OnCommandHideOnScreenChanged() handler
		/// will force a Render() to occur, which basically does a redraw of the screen.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CommandHideOnScreenChanged(  BaseCommand a_Command )
		{
			if( this.InEvent )
			{
				EventsCache.Enqueue( "MethodImplOptions.Synchronized CommandHideOnScreenChanged", a_Command );			
				return;
			}
			else
				this.InEvent = true;

			// InEvent stays set for the whole handler, so if the host forces a Render from here,
			// any engine event that Render raises is queued, not dispatched.
			if( m_OnCommandHideOnScreenChanged != null )
				m_OnCommandHideOnScreenChanged( a_Command );

			this.InEvent = false;
		}

		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		///  OnFieldValueChanged handler.
		/// </summary>
		public event OnFieldValueChangedHandler OnFieldValueChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnFieldValueChanged += value;
				else
				{
					this.InEvent = true;
					m_OnFieldValueChanged += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnFieldValueChanged -= value;
				else
				{
					this.InEvent = true;
					m_OnFieldValueChanged -= value;
					this.InEvent = false;
				}
			}
		}

		/// <summary>
		/// Event raised whenever a field commands ValueProvider's internal content value is set
		///  and the content reference is not the same as it was before.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void FieldValueChanged(  BaseFieldCommand a_FieldCommand )
		{
			if( this.InEvent )
			{
				// Queued with the field whose value changed.
				EventsCache.Enqueue( "MethodImplOptions.Synchronized FieldValueChanged", a_FieldCommand );			
				return;
			}
			else
				this.InEvent = true;

			if( m_OnFieldValueChanged != null )
				m_OnFieldValueChanged( a_FieldCommand );

			this.InEvent = false;
		}
		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		/// OnDataValueChanged handler.
		/// </summary>
		public event OnDataValueChangedHandler OnDataValueChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnDataValueChanged += value;
				else
				{
					this.InEvent = true;
					m_OnDataValueChanged += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnDataValueChanged -= value;
				else
				{
					this.InEvent = true;
					m_OnDataValueChanged -= value;
					this.InEvent = false;
				}
			}
		}

		/// <summary>
		/// Event raised whenever a command has set its underlying value, which has
		///  changed the rendering appearance of that command.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ValueChanged(  BaseCommand a_SettingCommand )
		{
			if( this.InEvent )
			{
				// Queued with the command that set its value.
				EventsCache.Enqueue( "MethodImplOptions.Synchronized ValueChanged", a_SettingCommand );			
				return;
			}
			else
				this.InEvent = true;

			if( m_OnDataValueChanged != null )
				m_OnDataValueChanged( a_SettingCommand );

			this.InEvent = false;
		}

		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		/// OnSendContentChangeNotice handler.
		/// </summary>
		public event OnSendContentChangeNoticeHandler OnSendContentChangeNotice
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnSendContentChangeNotice += value;
				else
				{
					this.InEvent = true;
					m_OnSendContentChangeNotice += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnSendContentChangeNotice -= value;
				else
				{
					this.InEvent = true;
					m_OnSendContentChangeNotice -= value;
					this.InEvent = false;
				}
			}
		}
		/// <summary>
		/// Event raised whenever a command sets its Value property to something
		/// that is a "child" of some Value the command already has.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SendContentChangeNotice(  BaseCommand a_ChangingContentCommand )
		{
			if( this.InEvent )
			{
				// Queued with the command whose content changed.
				EventsCache.Enqueue( "MethodImplOptions.Synchronized SendContentChangeNotice", a_ChangingContentCommand );
				return;
			}
			else
				this.InEvent = true;

			if( m_OnSendContentChangeNotice != null )
				m_OnSendContentChangeNotice( a_ChangingContentCommand );

			this.InEvent = false;
		}
		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		/// OnLockStateChanged handler.
		/// </summary>
		public event OnLockStateChangedHandler OnLockStateChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnLockStateChanged += value;
				else
				{
					this.InEvent = true;
					m_OnLockStateChanged += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnLockStateChanged -= value;
				else
				{
					this.InEvent = true;
					m_OnLockStateChanged -= value;
					this.InEvent = false;
				}
			}
		}
		/// <summary>
		/// Event raised whenever a command wants to notify the 
		/// ReportEngine of a change to its lock state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LockStateChanged(  BaseFieldCommand a_Command )
		{
			if( this.InEvent )
			{
				// Queued with the command whose lock state changed.
				EventsCache.Enqueue( "MethodImplOptions.Synchronized LockStateChanged( BaseFieldCommand a_Command ) ", a_Command );
				return;
			}
			else
				this.InEvent = true;

			if( null != m_OnLockStateChanged )
				m_OnLockStateChanged( a_Command );

			this.InEvent = false;
		}
		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		///  OnShowCopyCompPopupMenu handler.
		/// </summary>
		public event OnShowCopyCompPopupMenuHandler OnShowCopyCompPopupMenu
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnShowCopyCompPopupMenu += value;
				else
				{
					this.InEvent = true;
					m_OnShowCopyCompPopupMenu += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnShowCopyCompPopupMenu -= value;
				else
				{
					this.InEvent = true;
					m_OnShowCopyCompPopupMenu -= value;
					this.InEvent = false;
				}
			}
		}

		/// <summary>
		/// Event raised when a field asks the host to show the copy comp
		/// popup menu.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowCopyCompPopupMenu(  BaseFieldCommand a_Field, ref bool a_bMenuShown )
		{
			if( this.InEvent )
			{
				// Only the field is queued, not the shown flag.
				EventsCache.Enqueue( "MethodImplOptions.Synchronized ShowCopyCompPopupMenu", a_Field );
				return;
			}
			else
				this.InEvent = true;

			// The flag starts false, so with no subscriber, or one that leaves it alone, the menu
			// counts as not shown.
			a_bMenuShown = false;

			if( m_OnShowCopyCompPopupMenu != null )
				m_OnShowCopyCompPopupMenu( a_Field, ref a_bMenuShown );

			this.InEvent = false;
		}
		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		/// OnTextChanged handler.
		/// </summary>
		public event OnTextChangedHandler OnTextChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnTextChanged += value;
				else
				{
					this.InEvent = true;
					m_OnTextChanged += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnTextChanged -= value;
				else
				{
					this.InEvent = true;
					m_OnTextChanged -= value;
					this.InEvent = false;
				}
			}
		}
		/// <summary>
		/// Event raised whenever a PrintDocument command changes formatting text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void TextChanged( EngineNavigation a_Navigation, BaseFieldCommand a_Field )
		{
			if( this.InEvent )
			{
				// Navigation and field are packed into one array so the queued entry keeps both.
				object[] parameters = new object[2];
				parameters[0] = a_Navigation;
				parameters[1] = a_Field;
				EventsCache.Enqueue( "MethodImplOptions.Synchronized TextChanged", parameters );
				return;
			}
			else
				this.InEvent = true;

			if( m_OnTextChanged != null )
				m_OnTextChanged( a_Navigation, a_Field );

			this.InEvent = false;
		}

		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		///  OnEditTextOverFlow handler.
		/// </summary>
		public event OnEditTextOverFlowHandler OnEditTextOverFlow
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnEditTextOverFlow += value;
				else
				{
					this.InEvent = true;
					m_OnEditTextOverFlow += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnEditTextOverFlow -= value;
				else
				{
					this.InEvent = true;
					m_OnEditTextOverFlow -= value;
					this.InEvent = false;
				}
			}
		}
		/// <summary>
		/// Event raised whenever a TextEdit command reaches its limits.
		///  Overflow causes are linefeed, wordwrap, and text length
		/// </summary>
		/// <param name="a_EditCommand"> Calling EditCommand</param>
		/// <param name="a_OverFlowCause"> Enumerated OverFlowCause that is one of LineFeed, WordWrap, or TextLength </param>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public void EditTextOverFlow( EditCommand a_EditCommand, 
			EditCommand.OverFlowCauses a_OverFlowCause,	
			EditContent a_StartingOverflowContent,
			ref bool ar_bAccept,
			ref bool ar_bBeep )
		{
			if( this.InEvent )
			{
				// The queued entry holds the edit command, the cause, the starting content and the
				// current values of both ref flags.
				EventsCache.Enqueue( "MethodImplOptions.Synchronized EditTextOverFlow", a_EditCommand, a_OverFlowCause,	a_StartingOverflowContent, ar_bAccept, ar_bBeep );
				return;
			}
			else
				this.InEvent = true;

			// Default the output params before asking the handler.
			ar_bAccept = false;
			ar_bBeep = false;

			// With no handler both outputs stay false, so the overflowing text is not accepted and
			// no beep is requested.
			if( m_OnEditTextOverFlow != null )
				m_OnEditTextOverFlow( a_EditCommand, a_OverFlowCause, a_StartingOverflowContent, ref ar_bAccept, ref ar_bBeep );

			this.InEvent = false;
			return;
		}

		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		///  OnFieldFormatChanged handler.
		/// </summary>
		public event OnFieldFormatChangedHandler OnFieldFormatChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// This event, FormsCollectionChanged, OnPreLoadReportDataFile and OnDragDropPage
				// have no InEvent guard, so subscribing or unsubscribing takes effect at once even
				// while a handler runs.
				m_OnFieldFormatChanged += value;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				m_OnFieldFormatChanged -= value;
			}
		}

		/// <summary>
		/// Event raised whenever a field command has either changed the AddlProvider's 
		///  FormatItems, or has added or deleted extra FormatProviders from its AddlProvider.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void FieldFormatChanged( Guid a_gOwnerID, BaseFieldCommand a_Field, FieldFormat[] a_FormatItems )
		{
			// Raised even while InEvent is set, and it does not set the flag. A guarded event
			// raised from this handler is dispatched unless an outer guarded handler is still
			// running, in which case it is queued.
			if( m_OnFieldFormatChanged != null )
				m_OnFieldFormatChanged( a_gOwnerID, a_Field, a_FormatItems );
		}

		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		/// The Form Collection changed.
		/// </summary>
		[method: MethodImpl(MethodImplOptions.NoInlining)]
		public event EventHandler FormsCollectionChanged;

		/// <summary>
		/// Raise the FormCollectionChanged event.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnFormsCollectionChanged( EventArgs e )
		{
			// Field-like event, so the null check skips raising when nobody has subscribed. A
			// derived class can override this to intercept the notice, and calling the base raises
			// it.
			if( FormsCollectionChanged != null )
				FormsCollectionChanged( this, e );
		}
		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		/// OnDebugMessage handler.
		/// </summary>
		public event OnDebugMessageHandler OnDebugMessage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Guarded like the other events. Subscribing to debug output from inside a handler
				// is applied at once and leaves the flag set.
				if( this.InEvent )
					m_OnDebugMessage += value;
				else
				{
					this.InEvent = true;
					m_OnDebugMessage += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnDebugMessage -= value;
				else
				{
					this.InEvent = true;
					m_OnDebugMessage -= value;
					this.InEvent = false;
				}
			}
		}

		/// <summary>
		/// Event raised whenever a debug message is available
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DebugMessage( string a_strMessage )
		{
			if( this.InEvent )
			{
				// The message text travels inside the queue key itself, after a newline. For
				// example, "abc" is queued as "MethodImplOptions.Synchronized DebugMessage:
				// \nabc".
				String strMessage = "MethodImplOptions.Synchronized DebugMessage: \n" + a_strMessage;
				EventsCache.Enqueue( strMessage );
				return;
			}
			else
				this.InEvent = true;

			if( m_OnDebugMessage != null )
				m_OnDebugMessage( a_strMessage );

			this.InEvent = false;
			return;
		}
		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		///  OnPreLoadReportDataFile handler.
		/// </summary>
		public event OnPreLoadReportDataFiledHandler OnPreLoadReportDataFile
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Unguarded subscription, applied at once.
				m_OnPreLoadReportDataFile += value;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				m_OnPreLoadReportDataFile -= value;
			}
		}

		/// <summary>
		/// Event raised before a forms data file is loaded.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void PreLoadReportDataFile( List<string> a_FormFiles )
		{
			// Internal and unguarded. The handler receives the caller's list itself, so it can
			// add, remove or reorder form files before they are loaded.
			if( m_OnPreLoadReportDataFile != null )
				m_OnPreLoadReportDataFile( a_FormFiles );
		}

		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		///  OnDragDropPage handler.
		/// </summary>
		public event OnDragDropPageHandler OnDragDropPage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Unguarded subscription, applied at once.
				m_OnDragDropPage += value;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				m_OnDragDropPage -= value;
			}
		}

		/// <summary>
		/// Event raised when a page is dragged and dropped onto another page.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void DragDropPage( Guid a_TargetPageCommandId, Guid a_SourcePageCommandId )
		{
			// Unguarded. The target page id comes first and the source page id second, the reverse
			// of drag order.
			if( m_OnDragDropPage != null )
				m_OnDragDropPage( a_TargetPageCommandId, a_SourcePageCommandId );
		}

		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		///  OnPreFormLoad handler.
		/// </summary>
		public event OnPreFormLoadHandler OnPreFormLoad
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnPreFormLoad += value;
				else
				{
					this.InEvent = true;
					m_OnPreFormLoad += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnPreFormLoad -= value;
				else
				{
					this.InEvent = true;
					m_OnPreFormLoad -= value;
					this.InEvent = false;
				}
			}
		}

		/// <summary>
		/// Returns the sync object of the first entry whose FormFile matches formFile, ignoring
		/// case, and whose ZipSupport is set. An entry with a matching name but no zip support is
		/// skipped. An empty list or no match returns null, so callers must handle a null result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Object GetZipSyncRoot( string formFile )
		{
			if ( m_FormItemInfoList.Count>0 )
			{
				foreach ( FormItemInfo formItemInfo in m_FormItemInfoList ) 
				{
					if ( ( string.Compare( formFile, formItemInfo.FormFile, true ) == 0 ) && ( formItemInfo.ZipSupport ) )
					{
						return formItemInfo.ZipSyncRoot;
					}
				}
			}
	
			return null;
		}


		/// <summary>
		/// Event raised when an acrobat form is about to be rendered for the first time.
		/// Can be used to fill in custom formatting options for HTML (colors, fonts),
		/// or for any other acrobat form-specific formatting tasks (unique conditional
		/// formatting load, etc).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool PreFormLoadForm( ref string a_strFormName, ref string a_strFormFile, ref string a_strFormTitle )
		{
			// Call user"s event handler (if any)...
			if ( m_OnPreFormLoad!=null )
			{
				// find the item in the item info list...
				FormItemInfo selectedInfo = null;
		
				// Scans every entry and never breaks early, so when several lazy-load entries
				// match the same file, the last one in m_FormItemInfoList is used. The file name
				// comparison ignores case, and entries without LoadLazy never match.
				if ( m_FormItemInfoList.Count>0 )
				{
					// find selected item info...
					foreach ( FormItemInfo formItemInfo in m_FormItemInfoList ) 
					{
						if ( ( String.Compare( a_strFormFile, formItemInfo.FormFile, true )==0 )
							&& ( formItemInfo.LoadLazy ) )
						{
							selectedInfo = formItemInfo;
						}
					}
				}

				// With no handler, or no matching lazy entry, nothing is called and the three ref
				// strings come back exactly as passed in.
				if ( selectedInfo != null) 
				{
					// A zip-backed form gets its full FilePath. Any other form gets only the
					// folder, with a trailing backslash. For example, FilePath "Forms\Tax.xml"
					// gives "Forms\", and a bare "Tax.xml" gives just "\", because
					// GetDirectoryName returns an empty string for it.
					if ( selectedInfo.ZipSupport )
					{
						m_OnPreFormLoad( selectedInfo.FilePath, ref a_strFormName, ref a_strFormFile, ref a_strFormTitle );
					}
					else
					{
						m_OnPreFormLoad( Path.GetDirectoryName( selectedInfo.FilePath ) + @"\", ref a_strFormName, ref a_strFormFile, ref a_strFormTitle );
					}

					// True means the host handler was called and may have rewritten the form name,
					// file and title through the ref arguments. False means no handler saw them.
					return ( true );
				}
			}

			return ( false );
		}

		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		///  OnPostFormLoad handler.
		/// </summary>
		public event OnPostFormLoadHandler OnPostFormLoad
		{
			// Guarded subscription, while the raise method PostFormLoad is not guarded.
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnPostFormLoad += value;
				else
				{
					this.InEvent = true;
					m_OnPostFormLoad += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnPostFormLoad -= value;
				else
				{
					this.InEvent = true;
					m_OnPostFormLoad -= value;
					this.InEvent = false;
				}
			}
		}
		/// <summary>
		/// Event raised when an acrobat form has finished being loaded the first time.
		/// Allows app"s to fill in new cells, or do any form clean up things.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool PostFormLoad( FormCommand a_FormCommand )
		{
			// Defaults to false, so a form without a subscriber reports that no cells were filled.
			bool bFilledCells = false;

			// This path is unguarded and runs even while InEvent is set.
			if( m_OnPostFormLoad != null )
				m_OnPostFormLoad( ref bFilledCells, a_FormCommand );

			return( bFilledCells );
		}

		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		///  OnPostFormLoadResult handler.
		/// </summary>
		public event OnPostFormLoadResultHandler OnPostFormLoadResult
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Guarded subscription, while the raise method PostFormLoadResult is not guarded.
				if( this.InEvent )
					m_OnPostFormLoadResult += value;
				else
				{
					this.InEvent = true;
					m_OnPostFormLoadResult += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnPostFormLoadResult -= value;
				else
				{
					this.InEvent = true;
					m_OnPostFormLoadResult -= value;
					this.InEvent = false;
				}
			}
		}
		/// <summary>
		/// Event raised when an acrobat form has finished being loaded the first time.
		/// Allows app"s to fill in new cells, or do any form clean up things.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PostFormLoadResult( bool a_bRanOk, FormCommand a_FormCommand )
		{
			// Unguarded, so the result is delivered even while another engine event is being
			// handled.
			if( m_OnPostFormLoadResult != null )
				m_OnPostFormLoadResult( a_bRanOk, a_FormCommand );
		}

		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		///  OnFormRemoved handler.
		/// </summary>
		public event OnFormRemovedHandler OnFormRemoved
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Guarded subscription, while the raise method FormRemoved is not guarded.
				if( this.InEvent )
					m_OnFormRemoved += value;
				else
				{
					this.InEvent = true;
					m_OnFormRemoved += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnFormRemoved -= value;
				else
				{
					this.InEvent = true;
					m_OnFormRemoved -= value;
					this.InEvent = false;
				}
			}
		}
		/// <summary>
		/// Event raised when the user selects to remove a page from the rendered
		///  view - the default handler should be one that removes the form"s panel, but
		///  allows for override in cases where the host app wants to log a message, or
		///  record it somehow, or what have you.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void FormRemoved( FormCommand a_FormCommand )
		{
			// Unguarded. The handler runs even while InEvent is set and does not set the flag
			// itself.
			if( m_OnFormRemoved != null )
				m_OnFormRemoved( a_FormCommand );
		}

		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		///  OnPostFormRemoved handler.
		/// </summary>
		public event OnPostFormRemovedHandler OnPostFormRemoved
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Guarded subscription, while the raise method PostFormRemoved is not guarded.
				if( this.InEvent )
					m_OnPostFormRemoved += value;
				else
				{
					this.InEvent = true;
					m_OnPostFormRemoved += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnPostFormRemoved -= value;
				else
				{
					this.InEvent = true;
					m_OnPostFormRemoved -= value;
					this.InEvent = false;
				}
			}
		}
		/// <summary>
		/// Event raised when the user selects to remove a page from the rendered
		///  view and after the form has actually been removed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PostFormRemoved( Guid a_FormCommandID, String a_strFormName, String a_strFormTitle )
		{
			// Receives the removed form's id, name and title as plain values rather than the
			// FormCommand.
			if( m_OnPostFormRemoved != null )
				m_OnPostFormRemoved( a_FormCommandID, a_strFormName, a_strFormTitle );
		}

		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		///  OnRenderChildCommandToDevice handler.
		/// </summary>
		public event OnRenderChildCommandToDeviceHandler OnRenderChildCommandToDevice
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Guarded subscription, while the raise method RenderChildCommandToDevice is not
				// guarded.
				if( this.InEvent )
					m_OnRenderChildCommandToDevice += value;
				else
				{
					this.InEvent = true;
					m_OnRenderChildCommandToDevice += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnRenderChildCommandToDevice -= value;
				else
				{
					this.InEvent = true;
					m_OnRenderChildCommandToDevice -= value;
					this.InEvent = false;
				}
			}
		}


		/// <summary>
		/// Event raised before the command gets rendered on the form.  The host is given a chance to handle the
		///  rendering of the command.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool RenderChildCommandToDevice( IDevice a_Device, ChildCommand a_ChildCommand, System.Windows.Forms.Panel a_ParentPanel )
		{
			bool bAllowDefaultRender = false;

			// With a handler, its return value alone decides whether the engine goes on to render
			// the command itself. This path is unguarded and does not touch InEvent.
			if( m_OnRenderChildCommandToDevice != null )
			{
				bAllowDefaultRender = m_OnRenderChildCommandToDevice( a_Device, a_ChildCommand, a_ParentPanel );
			}
			else
			{
				// With no handler, the engine always renders the command itself.
				bAllowDefaultRender = true;
			}

			return( bAllowDefaultRender );
		}

		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		///  OnPreLeaveField handler.
		/// </summary>
		public event OnPreLeaveFieldHandler OnPreLeaveField
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnPreLeaveField += value;
				else
				{
					this.InEvent = true;
					m_OnPreLeaveField += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnPreLeaveField -= value;
				else
				{
					this.InEvent = true;
					m_OnPreLeaveField -= value;
					this.InEvent = false;
				}
			}
		}
		/// <summary>
		/// Event raised when the cursor leaves a field.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PreLeaveField( EngineNavigation a_Navigation, BaseFieldCommand a_Field, bool bModified )
		{
			if( this.InEvent )
			{
				// Packed the same way as ComboBoxSelected; bModified is boxed so the queued entry
				// keeps whether the field was edited.
				object[] parameters = new object[3];
				parameters[0] = a_Navigation;
				parameters[1] = a_Field;
				parameters[2] = bModified;
				EventsCache.Enqueue( "MethodImplOptions.Synchronized PreLeaveField", parameters );
				return;
			}
			else
				this.InEvent = true;

			if( m_OnPreLeaveField != null )
				m_OnPreLeaveField( a_Navigation, a_Field, bModified );

			this.InEvent = false;
			return;
		}

		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		///  OnLeaveField handler.
		/// </summary>
		public event OnLeaveFieldHandler OnLeaveField
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnLeaveField += value;
				else
				{
					this.InEvent = true;
					m_OnLeaveField += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnLeaveField -= value;
				else
				{
					this.InEvent = true;
					m_OnLeaveField -= value;
					this.InEvent = false;
				}
			}
		}
		/// <summary>
		/// Event raised when the cursor leaves a field.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LeaveField( EngineNavigation a_Navigation, BaseFieldCommand a_Field, bool bModified )
		{
			if( this.InEvent )
			{
				// Same packing as PreLeaveField: navigation, field and the boxed modified flag.
				object[] parameters = new object[3];
				parameters[0] = a_Navigation;
				parameters[1] = a_Field;
				parameters[2] = bModified;
				EventsCache.Enqueue( "MethodImplOptions.Synchronized LeaveField", parameters );
				return;
			}
			else
				this.InEvent = true;

			if( m_OnLeaveField != null )
				m_OnLeaveField( a_Navigation, a_Field, bModified );

			this.InEvent = false;
			return;
		}

		#endregion Event Handler Delegates

		#region Event Handler Delegates

		/// <summary>
		///  OnEnterField handler.
		/// </summary>
		public event OnEnterFieldHandler OnEnterField
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				if( this.InEvent )
					m_OnEnterField += value;
				else
				{
					this.InEvent = true;
					m_OnEnterField += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnEnterField -= value;
				else
				{
					this.InEvent = true;
					m_OnEnterField -= value;
					this.InEvent = false;
				}
			}
		}
		/// <summary>
		/// Event raised when the field becomes the active field
		///  or when the cursor enters the field.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EnterField( BaseFieldCommand a_Field )
		{
			if( this.InEvent )
			{
				// Queued with the field being entered.
				EventsCache.Enqueue( "MethodImplOptions.Synchronized EnterField", a_Field );
				return;
			}
			else
				this.InEvent = true;

			if( m_OnEnterField != null )
				m_OnEnterField( a_Field );

			this.InEvent = false;
			return;
		}

		#endregion Event Handler Delegates

		#region Event Handler Delegates
		/// <summary>
		/// OnRenderComboBoxButton handler.
		/// </summary>
		internal event OnRenderComboBoxButtonHandler OnRenderComboBoxButton
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Internal event, guarded the same way as the public ones. No raise method for it
				// is declared here.
				if( this.InEvent )
					m_OnRenderComboBoxButton += value;
				else
				{
					this.InEvent = true;
					m_OnRenderComboBoxButton += value;
					this.InEvent = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if( this.InEvent )
					m_OnRenderComboBoxButton -= value;
				else
				{
					this.InEvent = true;
					m_OnRenderComboBoxButton -= value;
					this.InEvent = false;
				}
			}
		}

		#endregion Event Handler Delegates
	}
}
