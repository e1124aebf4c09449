/*
 * Builds a UIStringAttributes dictionary through BaseBuilder. Every method wraps one
 * SetValueForKey on the attributes' Dictionary in an action passed to AddItem, so a chain such as
 * Font(f).ForegroundColor(c) queues two key writes. Writing the same key twice leaves the later
 * value, because the dictionary stores one value per key.
 */
using CoreGraphics;
using Foundation;
using UIKit;


namespace Utils
{
    public class UIStringAttributesBuilder : BaseBuilder<UIStringAttributesBuilder, UIStringAttributes>
    {
        /// <summary>
        /// Passes an identity callback that returns its argument unchanged.
        /// </summary>
        public UIStringAttributesBuilder() : this(l => l) { }
        public UIStringAttributesBuilder(AddItemCallback<UIStringAttributesBuilder, UIStringAttributes> editCallback) : base(editCallback) { }
        /// <summary>
        /// Takes a model builder as well as the callback, both handed on to BaseBuilder.
        /// </summary>
        public UIStringAttributesBuilder(UIStringAttributesBuilder model, AddItemCallback<UIStringAttributesBuilder, UIStringAttributes> editCallback) : base(model, editCallback) { }


        // Builder methods
        public UIStringAttributesBuilder AddKeyAndValue(UIStringAttributeKey key, NSObject value) 
            => AddItem(b => b.Dictionary.SetValueForKey(value, key));


        // Convenience methods
        public UIStringAttributesBuilder Font(UIFont value) 
            => AddItem(b => b.Dictionary.SetValueForKey(value, UIStringAttributeKey.Font));
        /// <summary>
        /// Colors are stored as UIColor objects directly, with no conversion.
        /// </summary>
        public UIStringAttributesBuilder ForegroundColor(UIColor value) 
            => AddItem(b => b.Dictionary.SetValueForKey(value, UIStringAttributeKey.ForegroundColor));
        public UIStringAttributesBuilder BackgroundColor(UIColor value) 
            => AddItem(b => b.Dictionary.SetValueForKey(value, UIStringAttributeKey.BackgroundColor));
        public UIStringAttributesBuilder StrokeColor(UIColor value) 
            => AddItem(b => b.Dictionary.SetValueForKey(value, UIStringAttributeKey.StrokeColor));
        /// <summary>
        /// Measured as a percent of font size: 3 draws only a 3% outline, -3 fills the text and
        /// outlines it, and 0 means no stroke.
        /// </summary>
        public UIStringAttributesBuilder StrokeWidth(NSNumber value) 
            => AddItem(b => b.Dictionary.SetValueForKey(value, UIStringAttributeKey.StrokeWidth));

        /// <summary>
        /// 0 turns ligatures off and 1 keeps the default ones.
        /// </summary>
        public UIStringAttributesBuilder Ligature(NSNumber value) 
            => AddItem(b => b.Dictionary.SetValueForKey(value, UIStringAttributeKey.Ligature));
        /// <summary>
        /// In points added between characters; 0 turns kerning off.
        /// </summary>
        public UIStringAttributesBuilder KerningAdjustment(NSNumber value) 
            => AddItem(b => b.Dictionary.SetValueForKey(value, UIStringAttributeKey.KerningAdjustment));
        /// <summary>
        /// The TextEffect value is turned into an NSString with ToNSString, because the dictionary
        /// holds NSObject values.
        /// </summary>
        public UIStringAttributesBuilder TextEffect(TextEffect value) 
            => AddItem(b => b.Dictionary.SetValueForKey(value.ToNSString(), UIStringAttributeKey.TextEffect));
        /// <summary>
        /// In points; positive raises the text above its baseline and negative lowers it.
        /// </summary>
        public UIStringAttributesBuilder BaselineOffset(NSNumber value) 
            => AddItem(b => b.Dictionary.SetValueForKey(value, UIStringAttributeKey.BaselineOffset));
        public UIStringAttributesBuilder Link(NSObject value) 
            => AddItem(b => b.Dictionary.SetValueForKey(value, UIStringAttributeKey.Link));
        /// <summary>
        /// Takes any NSObject, typically an NSParagraphStyle, with no type check.
        /// </summary>
        public UIStringAttributesBuilder ParagraphStyle(NSObject value) 
            => AddItem(b => b.Dictionary.SetValueForKey(value, UIStringAttributeKey.ParagraphStyle));
        /// <summary>
        /// Holds an NSUnderlineStyle raw value, e.g. 1 for a single line and 0 for none.
        /// </summary>
        public UIStringAttributesBuilder UnderlineStyle(NSNumber value) 
            => AddItem(b => b.Dictionary.SetValueForKey(value, UIStringAttributeKey.UnderlineStyle));
        public UIStringAttributesBuilder UnderlineColor(UIColor value) 
            => AddItem(b => b.Dictionary.SetValueForKey(value, UIStringAttributeKey.UnderlineColor));
        /// <summary>
        /// Uses the same style values as UnderlineStyle, e.g. 1 for a single strike line.
        /// </summary>
        public UIStringAttributesBuilder StrikethroughStyle(NSNumber value) 
            => AddItem(b => b.Dictionary.SetValueForKey(value, UIStringAttributeKey.StrikethroughStyle));
        public UIStringAttributesBuilder StrikethroughColor(UIColor value) 
            => AddItem(b => b.Dictionary.SetValueForKey(value, UIStringAttributeKey.StrikethroughColor));

    }
}
