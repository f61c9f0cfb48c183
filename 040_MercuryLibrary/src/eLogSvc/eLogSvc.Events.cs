// Generated-proxy delegates of the eLog service, which its proxy class names.
namespace Mercury.Library.eLogSvc {
    public delegate void InserteLogCompletedEventHandler(object sender, InserteLogCompletedEventArgs e);
    public delegate void UploadeLogsBinaryCompletedEventHandler(object sender, UploadeLogsBinaryCompletedEventArgs e);
    public delegate void UploadeLogsCompletedEventHandler(object sender, UploadeLogsCompletedEventArgs e);
}
