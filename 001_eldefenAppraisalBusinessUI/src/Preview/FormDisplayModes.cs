/*
 * Selects which form pages a preview shows; values run from 0 to 12 in declared order, so
 * inserting a member renumbers every later one.
 */
namespace eldefen.Appraisal.BusinessUI.Preview {
    public enum FormDisplayModes {
        DisplayPages,
        All,
        AllButOrder,
        Order,
        Invoice,
        OrderAndInvoice,
        Major,
        MajorAndAdditonalComps,
        MajorAndAdditonalProperties,
        PhotoPages,
        SketchPages,
        TextAddenda,
        TextPages
    };
}
