/*
 * Checks the hue spread of ColorSystem.GenerateColors: no colors for a count of zero, and three
 * fixed colors for a count of three.
 */
using System.Drawing;
using System.Linq;
using Xunit;

namespace DvmCvsViewer.Tests
{
    public class ColorSystemTests
    {
        [Fact]
        public void NoColorsForCountZero()
        {
            Assert.Empty(new ColorSystem(0).GenerateColors());
        }

        [Fact]
        public void ThreeColorsSpreadOverTheHues()
        {
            // Hues 0, 166 and 272, each darker than the one before.
            Color[] colors = new ColorSystem(3).GenerateColors();

            // Rebuilding each color from its ToArgb value makes the equality check compare only
            // the ARGB channels, since Color equality also compares how a color was created.
            Assert.Equal(new[] { Color.FromArgb(255, 0, 0), Color.FromArgb(0, 212, 162), Color.FromArgb(90, 0, 170) }, colors.Select(c => Color.FromArgb(c.ToArgb())));
        }
    }
}
