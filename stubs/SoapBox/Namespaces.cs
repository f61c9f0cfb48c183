// Stand-in for Coversant.SoapBox: namespaces the chat plug-in names in using directives but takes
// no type from.
namespace Coversant.SoapBox { internal class _ns { } }
namespace Coversant.SoapBox.Common { internal class _ns { } }
namespace Coversant.SoapBox.Configuration { internal class _ns { } }
namespace Coversant.SoapBox.Core.IQ { internal class _ns { } }
namespace Coversant.SoapBox.Core.IQ.Agent { internal class _ns { } }
namespace Coversant.SoapBox.Core.IQ.Avatar { internal class _ns { } }
namespace Coversant.SoapBox.Core.IQ.Gateway { internal class _ns { } }
namespace Coversant.SoapBox.Core.IQ.Register { internal class _ns { } }
namespace Coversant.SoapBox.Core.IQ.Search { internal class _ns { } }
namespace Coversant.SoapBox.Core.IQ.Settings { internal class _ns { } }
namespace Coversant.SoapBox.Core.IQ.VC { internal class _ns { } }
namespace Coversant.SoapBox.Core.IQ.VCard { internal class _ns { } }
namespace Coversant.SoapBox.Core.IQ.Version { internal class _ns { } }
namespace Coversant.SoapBox.SASL.Authentication { internal class _ns { } }
namespace Coversant.SoapBox.Session { internal class _ns { } }
