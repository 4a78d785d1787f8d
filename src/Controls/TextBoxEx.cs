/*
 * Text box that shows a ResizingAdorner when it is loaded empty, so it can be sized and moved.
 * When it loses focus with text in it, the frame is removed and the adorner's final position is
 * copied into the bound ShapeViewModel.
 */
using FeedbackTool.ViewModels.Shapes;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace FeedbackTool.Controls;

internal class TextBoxEx : TextBox
{
    private AdornerLayer _adornerLayer;
    private ResizingAdorner _resizingAdorner;

    public TextBoxEx()
    {
        Loaded += (s, e) =>
        {
            // A box loaded with text gets no frame, so its later LostFocus handling is skipped as
            // well.
            if (!String.IsNullOrEmpty(Text))
                return;

            _adornerLayer = AdornerLayer.GetAdornerLayer(this);
            _resizingAdorner = new ResizingAdorner(this);
            _adornerLayer?.Add(_resizingAdorner);
            Keyboard.Focus(this);
        };
        
        LostFocus += (s, e) =>
        {
            if (_resizingAdorner != null && !String.IsNullOrEmpty(Text))
            {
                _adornerLayer?.Remove(_resizingAdorner);
                var shape= DataContext as ShapeViewModel;
                if (shape != null)
                {
                    // These are the last Canvas values the adorner wrote to the text box's parent.
                    shape.Left = _resizingAdorner.Left;
                    shape.Top = _resizingAdorner.Top;
                }
                UpdateLayout();
            }
        };
    }

}
