/*
 * Draws a wait message over the default overlay, centered horizontally and placed below the middle
 * by the image height plus 5 pixels. The font and brush live as long as the painter, and Dispose
 * releases them.
 */
using DevExpress.XtraSplashScreen;
using System.Drawing;
using System.Drawing.Text;

namespace OncoBox2.Features._Shared.Controls;

public class CustomOverlayPainter : OverlayWindowPainterBase
{
    private readonly int _imageHeight;
    private readonly Font _msgFont = new Font("Tahoma", 18);
    private readonly Brush _brush = new SolidBrush(Color.FromArgb(0, 103, 192));

    public CustomOverlayPainter(int imageHeight)
    {
        _imageHeight = imageHeight;
    }

    protected override void Draw(OverlayWindowCustomDrawContext context)
    {
        context.DefaultDraw();
        // Handled stops further default drawing after the custom text is added.
        context.Handled = true;

        var cache = context.DrawArgs.Cache;
        cache.TextRenderingHint = TextRenderingHint.AntiAlias;

        var s = "Bitte warten...";
        var size = cache.CalcTextSize(s, _msgFont);
        var bounds = context.DrawArgs.Bounds;
        // With bounds of 400×300 at the origin, text of 120×30 and an image height of 64, x = 200
        // − 60 = 140 and y = 150 − 15 + 64 + 5 = 204.
        var x = bounds.Left + bounds.Width / 2 - size.Width / 2;
        var y = bounds.Top + bounds.Height / 2 - size.Height / 2 + _imageHeight + 5;
        var point = new PointF(x, y);
        cache.DrawString(s, _msgFont, _brush, point);
    }

    protected override void Dispose()
    {
        // The finally block runs base.Dispose even if disposing the font or brush throws.
        try
        {
            _msgFont.Dispose();
            _brush.Dispose();
        }
        finally
        {
            base.Dispose();
        }
    }
}
