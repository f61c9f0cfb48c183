// Names 026's files use under other namespaces: TotalXmlData is 038's report data class; the
// snapshot checker is 040's (fuller than 013's); MainForm stops the pre-checks running when it
// closes (MainController.OrderList), each a PreCheckController. The namespaces below hold nothing
// 026 uses.
global using TotalXmlData = eldefen.Appraisal.XmlData.TOTAL.TotalXmlData;
global using SnapShotChecker = Mercury.Library.SnapShotChecker;
global using MercuryOrder = Mercury.PreCheck.Controllers.PreCheckController;
global using UserSettings = Mercury.Library.UserSettings;

namespace Mercury.DeliveryPlugin.Common.Packages { }
namespace Mercury.Orders.SalesOrders.Models { }
