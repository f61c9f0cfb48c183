// Namespaces that 008's files import and that hold none of the types they use (the files compile with each of them
// empty): eldefen.Core, eldefen.Appraisal.Business, eldefen.Appraisal.Report.Data, eldefen.Common.Debugging,
// eldefen.Common.Interface, ReportLibrary.Engines.Reporting.Versions, TXTextControl (FieldData/FormData use no text
// control type) and Miscellaneous (ReviewLibrary's: every type ReviewLibrary names is found in the reviewer itself,
// 007, 013 and 019, so it names no type here).
namespace eldefen.Core { }
namespace eldefen.Appraisal.Business { }
namespace eldefen.Appraisal.Report.Data { }
namespace eldefen.Common.Debugging { }
namespace eldefen.Common.Interface { }
namespace ReportLibrary.Engines.Reporting.Versions { }
namespace TXTextControl { }
namespace Miscellaneous { }
