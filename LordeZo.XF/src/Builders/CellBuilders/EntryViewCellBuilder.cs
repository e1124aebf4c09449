/*
 * Builds a ViewCell whose content is a vertical stack holding a frame around a horizontal row of
 * an entry and a clear image. The layout is assembled in a Built handler, so it exists only after
 * the cell is built.
 */
using Xamarin.Forms;
using UltraBase = LordeZo.XF.Builders.BaseBuilders.BaseBindableBuilder<LordeZo.XF.Builders.CellBuilders.EntryViewCellBuilder, Xamarin.Forms.ViewCell>;

namespace LordeZo.XF.Builders.CellBuilders
{
    public class EntryViewCellBuilder : UltraBase
    {

        public EntryViewCellBuilder(string binding = null)
            : base(binding)
        {
            Built += b =>
                {
                    var stack = new
                        StackLayoutBuilder().Orientation(Xamarin.Forms.StackOrientation.Vertical);
                    var frame = new
                        FrameBuilder().OutlineColor(Color.Default);
                    var input = new
                        EntryBuilder()
                        .HorizontalOptions(Xamarin.Forms.LayoutOptions.FillAndExpand);
                    var clearButton = new
                        ImageBuilder().Source("ic_clear.png");
                    // The lambda captures the input builder and reads its Entry at tap time,
                    // emptying the typed text.
                    clearButton.AddTapped(() => input.Entry.Text = "");
                    frame.AddChild(new
                        StackLayoutBuilder().Orientation(StackOrientation.Horizontal)
                        .AddChild(input).AddChild(clearButton));
                    stack.AddChild(frame);
                    // View is this builder's own member, not the built cell b, which the handler
                    // leaves unused.
                    View = stack;
                };
        }
    }
}
