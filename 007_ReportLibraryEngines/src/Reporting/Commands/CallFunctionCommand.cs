/*
 * A report command that describes a call to a named function. It holds the function name, the
 * original call text and a list of parameter values, and it saves and restores the name and text
 * as XML attributes. Running it as a command does nothing and returns false. The SetParameters
 * methods copy values by position into the typed parameters of a FunctionCommand. SplitParameters
 * and ParseFunctionName use SplitParser to break call text into pieces.
 */
using System;
using System.Collections;
using System.Xml;


namespace ReportLibrary.Engines.Reporting.Commands
{
	/// <summary>
	/// Summary description for CallFunctionCommand.
	/// </summary>
	public class CallFunctionCommand : BaseCommand
	{
		private string m_strFunctionName = null;
		private ArrayList m_ParameterValueList = new ArrayList();
		private string m_strOriginalFunctionContent = null;
		
		public CallFunctionCommand()
		{
		}

		#region Overridded
		
		internal override bool Execute( EngineNavigation a_Navigation )
		{
			// Not possible to call this function as a command yet.
			return false;
		}

		public override string ToString()
		{
			return "Call Function";
		}
		#endregion

		#region Properties
		public ArrayList ParameterValueList
		{
			get{ return this.m_ParameterValueList; }
			set{ this.m_ParameterValueList = value; }
		}

		
		public string OriginalFunctionContent
		{
			get{ return this.m_strOriginalFunctionContent; }
			set{ this.m_strOriginalFunctionContent = value; }
		}

		public string FunctionName
		{
			get{ return this.m_strFunctionName; }
			set{ this.m_strFunctionName = value; }
		}
		#endregion

		#region static methods
		
		/// <summary>
		/// Copies values by position into the function's parameters and stops at the shorter of the
		/// two lists. Extra values are ignored, and parameters with no matching value keep what
		/// they had. Each value must already be the exact boxed type (bool, double, long or
		/// string), or the cast throws. Parameters of any other type are skipped. Returns false
		/// only when either argument is null.
		/// </summary>
		public static bool SetParameters( FunctionCommand a_FunctionCommand
			, ArrayList a_ParameterValueList )
		{
			if( a_ParameterValueList == null )
				return false;
			if( a_FunctionCommand == null )
				return false;

			if( a_FunctionCommand.ParameterList.Count > 0 )
			{
				ArrayList fcParameterList = a_FunctionCommand.ParameterList;

				for( int i=0; i<fcParameterList.Count; i++ )
				{
					if( i >= a_ParameterValueList.Count )
						break;
					BaseParameter param = fcParameterList[ i ] as BaseParameter;
					if( param is BoolParameter )
						( param as BoolParameter ).Value = ( bool )a_ParameterValueList[ i ];
					else if( param is DecimalParameter )
						( param as DecimalParameter ).Value = ( double )a_ParameterValueList[ i ];
					else if( param is IntParameter )
						( param as IntParameter ).Value = ( long )a_ParameterValueList[ i ];
					else if( param is StringParameter )
						( param as StringParameter ).Value = ( string )a_ParameterValueList[ i ];
				}
			}			
			return true;
		}
		
		/// <summary>
		/// Does the same positional copy from this command's own value list, except that decimal
		/// and integer values go through Convert: a boxed decimal 2.5 becomes the double 2.5, and
		/// the string "7" becomes the long 7. Bool and string values are still cast directly.
		/// </summary>
		public bool SetParameters( FunctionCommand a_FunctionNode )
		{
			if( a_FunctionNode == null )
				return false;

			//Try to populate the old style FunctionCommand (FunctionCommand Instance) object with these parameter positions n all
			if( a_FunctionNode.ParameterList.Count > 0 )
			{
				ArrayList fcParameterList = a_FunctionNode.ParameterList;

				for( int i=0; i<fcParameterList.Count; i++ )
				{
					if( i >= m_ParameterValueList.Count )
						break;
					BaseParameter param = fcParameterList[ i ] as BaseParameter;
					if( param is BoolParameter )
						( param as BoolParameter ).Value = ( bool )( m_ParameterValueList[ i ] );
					else if( param is DecimalParameter )
						// these values need to be Doubles not Decimals.
						( param as DecimalParameter ).Value = Convert.ToDouble(m_ParameterValueList[ i ]);
					else if( param is IntParameter )
						( param as IntParameter ).Value = Convert.ToInt64(m_ParameterValueList[ i ]);		

					else if( param is StringParameter )
						( param as StringParameter ).Value = ( string )( m_ParameterValueList[ i ] );		
				}
			}		
			return true;
		}

		public static string[] SplitParameters( string a_strContent )
		{
			//Using the SplitParser class to deal with strings include commas etc.
			SplitParser splitParser = new SplitParser( a_strContent );
			return splitParser.SplitString( ',' );
		}
		
		/// <summary>
		/// The first piece of the split text becomes the function name, and the remaining pieces
		/// are appended as parameter strings. A null list is created first; a list that already
		/// exists keeps its earlier entries. Returns false, leaving both outputs unchanged, when
		/// the split yields no pieces.
		/// </summary>
		public static bool ParseFunctionName( string a_strContent
			, ref string ar_strFunctionName, ref ArrayList ar_ParameterList )
		{
			SplitParser _splitParser = new SplitParser( a_strContent );
			int nCount = _splitParser.Count;
			if( nCount < 1 )
				return false;
			
			ar_strFunctionName = _splitParser[0];
			if( ar_ParameterList == null )
				ar_ParameterList = new ArrayList();
			for( int i=1; i<nCount; i++ )
				ar_ParameterList.Add( _splitParser[i] );
			return true;
		}		

		private string ParseFunctionName( string a_strFunctionName )
		{return null;}
		#endregion
		
		//Delegation 1:  Run-time saving.

		protected override bool CommandToXmlNodeSaveParametersHelper(
			XmlDocument a_ParentDocument
			, XmlNode a_FutureParentXmlNode
			, XmlNode a_NewXmlNode )
		{
			// Writes the touched state, the function name and the original content onto the new
			// node. On load, ProcessXmlAttribute handles attributes named Touched, FunctionName
			// and OriginalFunctionContent.
			new XAttribute_TouchedState( a_NewXmlNode, this ).SetState();
			new XAttribute_FunctionName( a_NewXmlNode, m_strFunctionName ).SetState();
			XmlAttribute attr = a_NewXmlNode.OwnerDocument.CreateAttribute( "OriginalFunctionContent" );
			attr.InnerText = m_strOriginalFunctionContent;
			a_NewXmlNode.Attributes.Append( attr );
			return true;
		}

		//Delegation 2:  Parsing back to a command.

		internal override bool ProcessXmlAttribute(
			ReportEngine a_ReportEngine
			, BaseCommand a_FutureParentCommand
			, XmlAttribute a_XmlAttribute )
		{
			switch ( a_XmlAttribute.Name )
			{
				case "Touched":
					new XAttribute_TouchedState( this, a_XmlAttribute ).ParseState();
					break;
				case "FunctionName":
					new XAttribute_FunctionName( this, a_XmlAttribute ).ParseState();					
					break;
				case "OriginalFunctionContent":
					m_strOriginalFunctionContent = a_XmlAttribute.Value;
					break;
				// Any other attribute name stops loading with an exception.
				default:
					throw new Exception( "unknown attribute "
						+ a_XmlAttribute.Name
						+ " to parse CallFunctionCommand" );
			}
			return true;
		}
	}
}
