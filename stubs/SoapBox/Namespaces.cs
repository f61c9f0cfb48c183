// Stand-in for Coversant.SoapBox: namespaces the chat plug-in names in using directives but takes
// no type from.
namespace Coversant.SoapBox { internal class Placeholder { } }
namespace Coversant.SoapBox.Common { internal class Placeholder { } }
namespace Coversant.SoapBox.Configuration { internal class Placeholder { } }
namespace Coversant.SoapBox.Core.IQ { internal class Placeholder { } }
namespace Coversant.SoapBox.Core.IQ.Agent { internal class Placeholder { } }
namespace Coversant.SoapBox.Core.IQ.Avatar { internal class Placeholder { } }
namespace Coversant.SoapBox.Core.IQ.Gateway { internal class Placeholder { } }
namespace Coversant.SoapBox.Core.IQ.Register { internal class Placeholder { } }
namespace Coversant.SoapBox.Core.IQ.Search { internal class Placeholder { } }
namespace Coversant.SoapBox.Core.IQ.Settings { internal class Placeholder { } }
namespace Coversant.SoapBox.Core.IQ.VC { internal class Placeholder { } }
namespace Coversant.SoapBox.Core.IQ.VCard { internal class Placeholder { } }
namespace Coversant.SoapBox.Core.IQ.Version { internal class Placeholder { } }
namespace Coversant.SoapBox.SASL.Authentication { internal class Placeholder { } }
namespace Coversant.SoapBox.Session { internal class Placeholder { } }
