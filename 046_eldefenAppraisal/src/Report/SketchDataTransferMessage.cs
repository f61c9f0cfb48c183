/*
 * Carries a sketch request and its response as a serializable pair of nested objects. The request
 * holds the wanted output size, a file path and two flags; the response holds area data in a
 * Hashtable and a list of memory streams. Both halves are plain properties with no checks, and
 * each is null until a caller assigns it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using eldefen.Common.Library;

namespace eldefen.Appraisal.Report
{
  [Serializable]
  public class SketchDataTransferMessage
  {
    #region Nested type: RequestInfo

    [Serializable]
    public class RequestInfo
    {
      /// <summary>
      /// A value type, so it starts as zero width and zero height rather than null.
      /// </summary>
      private Size m_DesiredSize;
      private string m_FilePath;
      private bool m_IsCommercialReport;
      private bool m_ShowPropertyInfo;

      public Size DesiredSize
      {
        get { return m_DesiredSize; }
        set { m_DesiredSize = value; }
      }

      public string FilePath
      {
        get { return m_FilePath; }
        set { m_FilePath = value; }
      }

      public bool IsCommercialReport
      {
        get { return m_IsCommercialReport; }
        set { m_IsCommercialReport = value; }
      }

      public bool ShowPropertyInfo
      {
        get { return m_ShowPropertyInfo; }
        set { m_ShowPropertyInfo = value; }
      }
    }

    #endregion

    #region Nested type: ResponseInfo

    [Serializable]
    public class ResponseInfo
    {
      #region Member Variables

      /// <summary>
      /// Untyped table; the shown code fixes no key or value types for the area data.
      /// </summary>
      private Hashtable m_AreadData;
      /// <summary>
      /// Each entry is a separate in-memory stream; the list is null until assigned.
      /// </summary>
      private List<MemoryStream> m_WmfList;

      #endregion

      #region Accessors

      public Hashtable AreaData
      {
        get { return m_AreadData; }
        set { m_AreadData = value; }
      }

      public List<MemoryStream> WmfList
      {
        get { return m_WmfList; }
        set { m_WmfList = value; }
      }

      #endregion
    }

    #endregion

    #region Member Variables

    /// <summary>
    /// Both the request and the response may be set independently; nothing ties one to the other.
    /// </summary>
    private RequestInfo m_Request;
    private ResponseInfo m_Response;

    #endregion

    #region Accessors

    public RequestInfo Request
    {
      get { return m_Request; }
      set { m_Request = value; }
    }

    public ResponseInfo Response
    {
      get { return m_Response; }
      set { m_Response = value; }
    }

    #endregion

    #region Constructors

    #endregion
  }
}
