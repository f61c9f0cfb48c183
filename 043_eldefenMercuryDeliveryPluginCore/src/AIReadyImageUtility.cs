/*
 * Nests, in a memberless class, an enum naming two image kinds.
 */
namespace eldefen.Mercury.DeliveryPlugin.CoreLibrary
{
    public class AIReadyImageUtility
    {
        public enum AIReadyImageTypes
        {
            GENERICPHOTO,
            SUBJECTFRONTVIEW
        }
    }
}
