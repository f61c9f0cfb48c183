// 043 (and 023) name the namespaces of 037, 040 and 024 with an "eldefen." in front; the parts declare
// them without it. These lines join the two spellings: each eldefen.-spelt namespace exists (empty), and
// its types are those of the namespace as declared.
global using Mercury.DeliveryPlugin.Common;
global using Mercury.DeliveryPlugin.Common.Configuration;
global using Mercury.Library;
global using Mercury.Library.MercuryDesktopSvc;
global using Mercury.Orders;
global using TotalXmlData = eldefen.Appraisal.XmlData.TOTAL.TotalXmlData;

namespace eldefen.Mercury.DeliveryPlugin.Common.Configuration { }
namespace eldefen.Mercury.Library.MercuryDesktopSvc { }
namespace eldefen.Mercury.Orders { }
