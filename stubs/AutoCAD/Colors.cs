// Part of a stand-in for AutoCAD's .NET API (Autodesk.AutoCAD.Colors), not AutoCAD itself.
// An entity's or layer's colour: by layer, by block, an AutoCAD colour index, or a true colour.
// Only the members the add-in uses are here.
using System;

namespace Autodesk.AutoCAD.Colors
{
    public enum ColorMethod { ByLayer = 192, ByBlock = 193, ByColor = 194, ByAci = 195 }

    public sealed class Color
    {
        // The first nine AutoCAD colour indexes, for the nearest index of a true colour.
        private static readonly int[][] Aci =
        {
            new[] { 1, 255, 0, 0 }, new[] { 2, 255, 255, 0 }, new[] { 3, 0, 255, 0 },
            new[] { 4, 0, 255, 255 }, new[] { 5, 0, 0, 255 }, new[] { 6, 255, 0, 255 },
            new[] { 7, 255, 255, 255 }, new[] { 8, 128, 128, 128 }, new[] { 9, 192, 192, 192 },
        };

        private Color(ColorMethod method, short index, byte red, byte green, byte blue)
        {
            ColorMethod = method; _index = index; Red = red; Green = green; Blue = blue;
        }

        private readonly short _index;

        public ColorMethod ColorMethod { get; }
        public byte Red { get; }
        public byte Green { get; }
        public byte Blue { get; }

        /// <summary>256 by layer, 0 by block, the index itself, or the nearest of 1..9 for a true colour.</summary>
        public short ColorIndex
        {
            get
            {
                if (ColorMethod != ColorMethod.ByColor) return _index;
                int best = 7, bestDistance = int.MaxValue;
                foreach (var aci in Aci)
                {
                    int d = (aci[1] - Red) * (aci[1] - Red) + (aci[2] - Green) * (aci[2] - Green) + (aci[3] - Blue) * (aci[3] - Blue);
                    if (d < bestDistance) { bestDistance = d; best = aci[0]; }
                }
                return (short)best;
            }
        }

        public static Color FromColorIndex(ColorMethod colorMethod, short colorIndex)
        {
            if (colorMethod == ColorMethod.ByLayer || (colorMethod == ColorMethod.ByAci && colorIndex == 256))
                return new Color(ColorMethod.ByLayer, 256, 0, 0, 0);
            if (colorMethod == ColorMethod.ByBlock || (colorMethod == ColorMethod.ByAci && colorIndex == 0))
                return new Color(ColorMethod.ByBlock, 0, 0, 0, 0);
            if (colorMethod != ColorMethod.ByAci || colorIndex < 1 || colorIndex > 255)
                throw new ArgumentException("Not a colour index: " + colorIndex);
            return new Color(ColorMethod.ByAci, colorIndex, 0, 0, 0);
        }

        public static Color FromColor(System.Drawing.Color color) =>
            new Color(ColorMethod.ByColor, 0, color.R, color.G, color.B);
    }
}
