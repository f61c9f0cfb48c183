// Generated-proxy delegates of the eLog service that the first commit names and lacks.
namespace Mercury.Library.eLogSvc {
    public delegate void InserteLogCompletedEventHandler(object sender, InserteLogCompletedEventArgs e);
    public delegate void UploadeLogsBinaryCompletedEventHandler(object sender, UploadeLogsBinaryCompletedEventArgs e);
    public delegate void UploadeLogsCompletedEventHandler(object sender, UploadeLogsCompletedEventArgs e);
}
