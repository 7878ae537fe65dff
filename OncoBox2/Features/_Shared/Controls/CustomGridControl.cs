/*
 * Makes every grid built from this control start with a CustomGridView. It registers both custom
 * registrators next to the base ones, so their view names can be found.
 */
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;

namespace OncoBox2.Features._Shared.Controls;

public class CustomGridControl : DevExpress.XtraGrid.GridControl
{
    protected override BaseView CreateDefaultView()
    {
        // The name must match CustomGridViewInfoRegistrator.ViewName, which is registered below.
        return CreateView("CustomGridView");
    }

    protected override void RegisterAvailableViewsCore(InfoCollection collection)
    {
        base.RegisterAvailableViewsCore(collection);
        collection.Add(new CustomGridViewInfoRegistrator());
        collection.Add(new CustomBandedGridViewInfoRegistrator());
    }
}
