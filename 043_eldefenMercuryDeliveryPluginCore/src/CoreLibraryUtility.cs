/*
 * Hello returns null; the class holds no state or other members.
 */
namespace eldefen.Mercury.DeliveryPlugin.CoreLibrary
{
    public class CoreLibraryUtility
    {
        public string Hello()
        {
            return null;
        }
    }
}
