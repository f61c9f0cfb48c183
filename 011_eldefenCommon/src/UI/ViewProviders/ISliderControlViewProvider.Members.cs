/*
 * Adds slider members to the partial interface: integer minimum, maximum and value, text, an
 * untyped Tag and a value-change event.
 */
using System;

namespace eldefen.Common.UI.ViewProviders
{
    public partial interface ISliderControlViewProvider
    {
        event Action ValueChangedAction;

        int Maximum { get; set; }

        int Minimum { get; set; }

        object Tag { get; set; }

        string Text { get; set; }

        int Value { get; set; }
    }
}
