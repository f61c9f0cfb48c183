// 023 names the namespaces of 037, 040 and 024 with an "eldefen." in front; the parts declare them without it
// (as 043 does): each eldefen.-spelt namespace exists (empty), and its types are those of the namespace as declared.
global using Mercury.DeliveryPlugin.Common;
global using Mercury.DeliveryPlugin.Common.Configuration;
global using Mercury.DeliveryPlugin.Common.Model;
global using Mercury.Library;
global using Mercury.Library.Controls;
global using Mercury.Orders;
global using Mercury.Review;
global using TotalXmlData = eldefen.Appraisal.XmlData.TOTAL.TotalXmlData;

namespace eldefen.Mercury.DeliveryPlugin.Common.Model { }
namespace eldefen.Mercury.Library.Controls { }
namespace eldefen.Mercury.Orders { }
// 047's eldefen.-spelt name also holds the stock pages' ReviewResultsDocument.
namespace eldefen.Mercury.Review { }
namespace eldefen.Mercury.Library.Mercury30 { }
