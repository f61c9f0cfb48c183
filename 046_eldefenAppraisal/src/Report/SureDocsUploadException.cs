/*
 * Wraps any exception raised by a workbook upload with a fixed message, keeping the original as
 * InnerException.
 */
using System;

namespace eldefen.Appraisal.Report
{
    public class SureDocsUploadException: Exception  
    {
        public SureDocsUploadException(Exception innerException): base("The workbook could not be uploaded to SureDocs.", innerException)
        {
        }
    }
}
