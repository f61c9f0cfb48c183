/*
 * Shared enumerations plus one animation interface: bit-flag option sets meant to be combined with
 * OR, ordered status and format lists, and an identifier list whose numbers include explicit
 * jumps. CurtainAnimation takes a CurtainForm, and its Animate method also receives the current
 * step and the total step count.
 */
using System;

namespace eldefen.Common.Library
{
  /// <summary>
  /// Init_ByExeName and Open_ByExeName share 0x2, so the two are indistinguishable at runtime.
  /// </summary>
  [Flags]
  public enum AssocF
  {
    Init_NoRemapCLSID = 0x1,
    Init_ByExeName = 0x2,
    Open_ByExeName = 0x2,
    Init_DefaultToStar = 0x4,
    Init_DefaultToFolder = 0x8,
    NoUserSettings = 0x10,
    NoTruncate = 0x20,
    Verify = 0x40,
    RemapRunDll = 0x80,
    NoFixUps = 0x100,
    IgnoreBaseClass = 0x200
  }

  public enum AssocStr
  {
    /// <summary>
    /// Numbering starts at 1, so the later members run from 2 to 10 and 0 has no name.
    /// </summary>
    Command = 1,
    Executable,
    FriendlyDocName,
    FriendlyAppName,
    NoOpen,
    ShellNewValue,
    DDECommand,
    DDEIfExec,
    DDEApplication,
    DDETopic,
  }

  public enum CancellableOperationResult
  {
    Success,
    Cancelled,
    ExceptionOccured
  }

  interface CurtainAnimation
  {
    void Begin(CurtainForm curtain);
    void Animate(CurtainForm curtain, int step, int totalSteps);
    void End(CurtainForm curtain);
  }

  public enum ImageDetectorFormat
  {
    Unknown,
    Bmp,
    Gif,
    Png,
    Tiff,
    Jpeg,
    Wmf,
    Emf
  }

  public enum PathType
  {
    None,
    Directory,
    File
  }

  public enum StreetAddressCaseConversion
  {
    None,
    AllLowerCase,
    AllUpperCase,
    TitleCase
  }

  public enum TwainErrors
  {
    FileAcquired,
    DeviceNotSelected,
    DeviceConnectionFailed,
    OperationCancelled,
    AsynchronousException,
    TwainCompatibleDeviceUnavailable,
    CommunicationNotEstablishedWithDevice,
    FileSaveError,
  }

  public enum WebFileUpdateMode
  {
    AlwaysDownload,
    DownloadWhenModified
  }

  /// <summary>
  /// The members after the zero count up implicitly to 15. The next is pinned at 19, leaving 16 to
  /// 18 unnamed, and the member after the explicit 101 becomes 102.
  /// </summary>
  public enum SnapshotProduct
  {
    UNIDENTIFIED = 0,
    XSOM_MERCURY,
    VAULT_DESKTOP,
    VAULT_WEB,
    DAVINCI,
    WINTOTAL_V4,
    WINTOTAL_V5,
    WINTOTAL_V6,
    SUREDOCS,
    COMMON_LIBRARY,
    XSITES_DESKTOP,
    DAVINCI_FOR_IPHONE,
    DAVINCI_FOR_IPAD,
    REPORT_LIBRARY,
    MERCURY_DESKTOP,
    DATA_DESKTOP,
    UAD_VIEWER = 19,

    WinTOTAL6 = 101,
    TOTAL
  }
}
