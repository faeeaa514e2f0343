namespace Cyrodor.UI.Core.API.UIElement.Container
{
    /// <summary>
    /// How one child of a stack container takes its size along the stack, relative to another
    /// child or, when RelativeElement is null, to the container.
    /// </summary>
    public class SizeConstraint
    {
        public SizeConstraint(IUIElement element, IUIElement relativeElement = null, SpacingRelation relation = SpacingRelation.EqualSpacing)
        {
            Element = element;
            RelativeElement = relativeElement;
            Relation = relation;
        }

        public IUIElement Element { get; }

        public IUIElement RelativeElement { get; }

        public SpacingRelation Relation { get; }
    }
}
