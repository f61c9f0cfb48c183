// Namespaces 021's files open that no part declares (their types, where a file uses one, are written in this
// part or are the parts' own under the names they declare): each exists here, empty.
global using TotalXmlData = eldefen.Appraisal.XmlData.TOTAL.TotalXmlData;
global using SnapShotChecker = Mercury.Library.SnapShotChecker;

namespace Mercury.Delivery.Classes { }
namespace Mercury.Delivery.Plugins { }
namespace Mercury.Delivery.DataExchange { }
namespace Mercury.DeliveryPlugin.Common.Interfaces { }
namespace Mercury.DeliveryPlugin.Common.Data { }
namespace Mercury.DeliveryPlugin.Common.Exceptions { }
namespace Mercury.DeliveryPlugin.Common.Packages { }
namespace Mercury.DeliveryPlugin.Configuration { }
namespace Mercury.Library.LibraryConfiguration { }
namespace Mercury.Review { }
namespace eldefen.Utilities { }
namespace eldefen.ReviewSystem { }
namespace eldefen.Common.Library.ProductCatalog { }
namespace Mercury.Delivery.Constants { }
