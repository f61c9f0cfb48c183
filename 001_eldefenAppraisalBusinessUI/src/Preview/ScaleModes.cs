/*
 * Zoom presets carry fixed negative values, -1 (FitWidth) through -4 (NoMode).
 */
namespace eldefen.Appraisal.BusinessUI.Preview {
    // predefined zoom levels
    public enum ScaleModes {
        FitWidth = -1,
        FitPage = -2,
        FitHeight = -3,
        NoMode = -4
    };
}
