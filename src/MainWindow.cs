/*
 * Lets the user reorder the six RadExpander panels inside LayoutRoot by dragging one panel onto
 * another. The constructor attaches the same drag-start and drop handlers to each panel. The
 * drag-start handler records the dragged panel in a field. The drop handler moves that panel to
 * just after the target panel and then clears the field, so each drag must start before its drop.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.DragDrop;

namespace RadControlsWpf_RadExpander_Reordered
{
  public partial class MainWindow : Window
  {
    /// <summary>
    /// Null means no panel drag is pending.
    /// </summary>
    private RadExpander draggedExpander = null;
    private int? dropPosition = null;

    public MainWindow()
    {
      this.InitializeComponent();

      this.LayoutRoot.AllowDrop = true;

      // The sender tells the panels apart, so another panel needs its own pair of registrations
      // like these.
      Telerik.Windows.DragDrop.DragDropManager.AddDragInitializeHandler(this.Expander1, this.OnDragInitialized);
      Telerik.Windows.DragDrop.DragDropManager.AddDropHandler(this.Expander1, this.OnElementDrop);

      Telerik.Windows.DragDrop.DragDropManager.AddDragInitializeHandler(this.Expander2, this.OnDragInitialized);
      Telerik.Windows.DragDrop.DragDropManager.AddDropHandler(this.Expander2, this.OnElementDrop);

      Telerik.Windows.DragDrop.DragDropManager.AddDragInitializeHandler(this.Expander3, this.OnDragInitialized);
      Telerik.Windows.DragDrop.DragDropManager.AddDropHandler(this.Expander3, this.OnElementDrop);

      Telerik.Windows.DragDrop.DragDropManager.AddDragInitializeHandler(this.Expander4, this.OnDragInitialized);
      Telerik.Windows.DragDrop.DragDropManager.AddDropHandler(this.Expander4, this.OnElementDrop);

      Telerik.Windows.DragDrop.DragDropManager.AddDragInitializeHandler(this.Expander5, this.OnDragInitialized);
      Telerik.Windows.DragDrop.DragDropManager.AddDropHandler(this.Expander5, this.OnElementDrop);

      Telerik.Windows.DragDrop.DragDropManager.AddDragInitializeHandler(this.Expander6, this.OnDragInitialized);
      Telerik.Windows.DragDrop.DragDropManager.AddDropHandler(this.Expander6, this.OnElementDrop);

    }

    private void OnDragInitialized(object sender, DragInitializeEventArgs e)
    {
      e.Handled = true;
      e.AllowedEffects = System.Windows.DragDropEffects.All;

      // Kept until the next drop, so the drop handler knows which child to move.
      this.draggedExpander = (RadExpander)sender;
      // The cursor carries a new header-only expander showing the dragged panel's Name, not the
      // panel itself.
      e.DragVisual = new RadExpander()
      {
        Header = new TextBlock()
        {
          Text = this.draggedExpander.Name
        }
      };
    }

    private void OnElementDrop(object sender, Telerik.Windows.DragDrop.DragEventArgs e)
    {
      // OriginalSource may be an inner element such as a header TextBlock, so the code walks up to
      // its enclosing expander.
      var targetElement = e.OriginalSource as FrameworkElement;
      if (targetElement != null)
      {
        var targetExpander = targetElement.ParentOfType<RadExpander>();
        // A drop that no panel's drag started, such as a file, is skipped, and so is a panel
        // dropped on itself. Once removed, IndexOf would return -1 and the panel would be
        // inserted at index 0.
        if (targetExpander != null && this.draggedExpander != null && targetExpander != this.draggedExpander)
        {
          // The index is read after removal, so the panel always lands right after the target:
          // with A B C D, dropping A on C gives B C A D.
          this.LayoutRoot.Children.Remove(this.draggedExpander);
          this.LayoutRoot.Children.Insert(this.LayoutRoot.Children.IndexOf(targetExpander) + 1, this.draggedExpander);
        }
      }

      // Cleared even when the move is skipped, so a stale panel can't be moved by a later drop.
      this.draggedExpander = null;
    }
  }
}
