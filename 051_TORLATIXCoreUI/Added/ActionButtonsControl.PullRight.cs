namespace TORLATIX.Core.UI
{
    public partial class ActionButtonsControl
    {
        /// <summary>Adds the action; pullRight places it with the right-hand group of the bar.</summary>
        public void Add(ActionItem item, bool pullRight)
        {
            if (item.Options == null)
                item.Options = new ItemOptions();
            if (pullRight)
                item.Options.Align = Alignment.Right;
            Add(item);
        }
    }
}
