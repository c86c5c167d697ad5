/*
 * Holds the data for one button of an OutlookBar and paints it. Size and colours come from the
 * parent bar, and the Image and Text setters invalidate the parent so that changes are redrawn.
 * PaintButton chooses a vertical gradient from the selected, hover and enabled flags, then draws
 * the text and image over it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
namespace ObleTec {public class OutlookBarButton
{
	protected Image image = null;
	protected object tag = null;
	protected OutlookBar parent;
	protected string text;
	protected int height;
	private bool enabled = true;
	public OutlookBarButton()
	{
		// Gives the button a bar of its own, so the Invalidate calls and colour lookups have an
		// object to use.
		parent = new OutlookBar();
		text = "";
	}
	public OutlookBarButton(OutlookBar parent)
	{
		this.parent = parent;
		text = "";
	}
	[Description("Indicates wether the button is enabled"), Category("Behavior"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public bool Enabled
	{
		get
		{
			return enabled;
		}
		set
		{
			enabled = value;
		}
	}
	internal OutlookBar Parent
	{
		get
		{
			return parent;
		}
		set
		{
			parent = value;
		}
	}
	[Description("The image that will be displayed on the button"), Category("Data"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public Image Image
	{
		get
		{
			return image;
		}
		set
		{
			image = value;
			parent.Invalidate();
		}
	}
	[Description("The text that will be displayed on the button"), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public string Text
	{
		get
		{
			return text;
		}
		set
		{
			text = value;
			parent.Invalidate();
		}
	}
	[Description("User-defined data to be associated with the button"), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public object Tag
	{
		get
		{
			return tag;
		}
		set
		{
			tag = value;
		}
	}
	public int Height
	{
		get
		{
			if (parent != null)
			{
				return parent.ButtonHeight;
			}
			return 30;
		}
	}
	public int Width
	{
		get
		{
			if (parent != null)
			{
				// Two pixels narrower than the parent bar; without a parent the button is 60 by
				// 30.
				return parent.Width - 2;
			}
			return 60;
		}
	}
	public void PaintButton(Graphics graphics, int x, int y, bool IsSelected, bool IsHovering)
	{
		Brush brush;
		// The gradient runs at 90 degrees, so its colours change from the top of the button to the
		// bottom.
		Rectangle rectangle = new Rectangle(0, y, this.Width, this.Height);
		if (enabled) {
			if (IsSelected)
			{
				if (IsHovering)
				{
					// Hovering over a selected button reverses its gradient, so it starts dark at
					// the top.
					brush = new LinearGradientBrush(rectangle, parent.GradientButtonSelectedDark, parent.GradientButtonSelectedLight, 90.0F);
				}
				else
				{
					brush = new LinearGradientBrush(rectangle, parent.GradientButtonSelectedLight, parent.GradientButtonSelectedDark, 90.0F);
				}
			}
			else if (IsHovering)
			{
				brush = new LinearGradientBrush(rectangle, parent.GradientButtonHoverLight, parent.GradientButtonHoverDark, 90.0F);
			}
			else
			{
				brush = new LinearGradientBrush(rectangle, parent.GradientButtonNormalLight, parent.GradientButtonNormalDark, 90.0F);
			}
		} else {
			// A disabled button uses the normal colours whatever its selected or hover state.
			brush = new LinearGradientBrush(rectangle, parent.GradientButtonNormalLight, parent.GradientButtonNormalDark, 90.0F);
		}
		graphics.FillRectangle(brush, x, y, Width, Height);
		brush.Dispose();

		if (text.Length > 0)
		{
			// The text starts 36 pixels in, right of the image column, and is centred with integer
			// division: a height of 30 and a font height of 13 give y + 15 - 6 = y + 9.
			graphics.DrawString(Text, parent.Font, Brushes.Black, (float)36, (float)(y + Height / 2 - parent.Font.Height / 2));
		}
		if (image != null)
		{
			// The image is centred on x = 18 and placed in the vertical middle of the button.
			graphics.DrawImage(image, 18 - image.Width / 2, y + Height / 2 - image.Height / 2, image.Width, image.Height);
		}
	}
	}
}
