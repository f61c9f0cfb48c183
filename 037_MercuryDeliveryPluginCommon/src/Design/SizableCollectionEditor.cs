using System;
using System.Collections.Generic;
using System.ComponentModel.Design;

namespace Mercury.DeliveryPlugin.Common.Design
{
    /// <summary>
    /// Provide a way around the CollectionEditor issue where you cannot set the dimensions of the window.
    /// </summary>
    /// <remarks>
    /// To use this class you must also register it against the IList collection list so the .NET framework knows when to use it.
    /// e.g. [Editor(typeof(SizableCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))] which tells it to set the 
    /// UI editor as SizableCollectionEditor against the IList class.  ALL collections should be registered this way, so can define 
    /// them using the [Editior] declaration.
    /// 
    /// Using the AttributeProvider registry doesn't work since it doesn't apparently work in the case of a Get/Set on 
    /// inherited IList objects (ones that inherit from List[T]).
    /// </remarks>
    internal class SizableCollectionEditor : CollectionEditor
    {
        public SizableCollectionEditor( Type type )
            : base( type )
        {
        }

        /// <summary>
        /// Replaces the base form with a fixed 350 by 350 window so every collection edited through
        /// this editor opens at that size.
        /// </summary>
        protected override CollectionEditor.CollectionForm CreateCollectionForm()
        {
            CollectionEditor.CollectionForm form = base.CreateCollectionForm();
            form.Size = new System.Drawing.Size( 350, 350 );
            return form;
        }
    }
}
