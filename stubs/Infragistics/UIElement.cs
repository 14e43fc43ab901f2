// Stand-in for the Infragistics Windows Forms controls (no registry serves them): the elements a
// control reports at a point, so that a mouse handler can tell what was clicked (a header, a row).
using System;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>The part of a control at a point, with the object it shows (its context).</summary>
	public class UIElement
	{
		private object context;

		internal UIElement(ControlUIElementBase controlElement_, object context_)
		{
			ControlElement = controlElement_ ?? this as ControlUIElementBase;
			context = context_;
		}

		/// <summary>The element of the whole control.</summary>
		public ControlUIElementBase ControlElement { get; private set; }

		/// <summary>The object of the given type that this element shows, or null.</summary>
		public object GetContext(Type type_)
		{
			return context != null && type_.IsInstanceOfType(context) ? context : null;
		}

		public virtual UIElement ElementFromPoint(Point point_)
		{
			return ControlElement.ElementFromPoint(point_);
		}
	}

	/// <summary>The element of a whole control; it remembers the element the last mouse press went to.</summary>
	public class ControlUIElementBase : UIElement
	{
		private Func<Point, UIElement> hitTest;

		internal ControlUIElementBase(Func<Point, UIElement> hitTest_) : base(null, null)
		{
			hitTest = hitTest_;
		}

		/// <summary>The element under the mouse when its button was last pressed.</summary>
		public UIElement ElementWithMouseCapture { get; internal set; }

		public override UIElement ElementFromPoint(Point point_)
		{
			return hitTest(point_) ?? this;
		}
	}
}
