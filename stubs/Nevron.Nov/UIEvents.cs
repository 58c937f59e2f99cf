// Stand-in for the Nevron Open Vision library (Nevron.Nov.UI): input event arguments, keys and borders.
using System;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;

namespace Nevron.Nov.UI
{
    public struct NKey
    {

        /// <summary>
        /// No constructor or setter sets Code in this stub, so it always holds the default
        /// ENKeyCode value, while the library's NKey carries the code of the key that was pressed.
        /// </summary>
        public ENKeyCode Code { get; }
    }

    public static class Keys
    {
    }

    public class NMouseEventArgs : NEventArgs
    {
        public NMouseEventArgs() { }

        public NPoint ScreenPosition { get; set; }
        public NPoint CurrentTargetPosition { get; set; }
    }

    public class NMouseButtonEventArgs : NMouseEventArgs
    {

        public ENMouseButtons Button { get; set; }
        public int Clicks { get; set; }
        public ENMouseButtonEvent ButtonEvent { get; set; }
    }

    public class NMouseWheelEventArgs : NMouseEventArgs
    {
        public double Delta { get; set; }
    }

    public class NMouseOverChangeEventArgs : NMouseEventArgs
    {

        /// <summary>The node the mouse is now over.</summary>
        public NNode NewTarget { get; set; }
    }

    public class NKeyEventArgs : NEventArgs
    {

        public NKey Key { get; set; }
    }

    public class NInputCharEventArgs : NEventArgs
    {

    }

    public class NFocusChangeEventArgs : NEventArgs
    {
        public NFocusChangeEventArgs(NNode target) : base(target) { }
    }

    public class NBorderSide
    {
        public NBorderSide() { }

        public NBorderSide(NColor color)
        {
            Fill = new NColorFill(color);
        }

        public NFill Fill { get; set; }
    }

    public class NBorderCorner : NNode
    {
        public double InnerXRadius { get; set; }
        public double InnerYRadius { get; set; }
        public double OuterXRadius { get; set; }
        public double OuterYRadius { get; set; }

        public void SetRadiuses(double radius)
        {
            SetInnerRadiuses(radius);
            SetOuterRadiuses(radius);
        }

        public void SetInnerRadiuses(double radius)
        {
            InnerXRadius = radius;
            InnerYRadius = radius;
        }

        public void SetOuterRadiuses(double radius)
        {
            OuterXRadius = radius;
            OuterYRadius = radius;
        }
    }

    /// <summary>A border: side and corner parts, kept as data.</summary>
    public class NBorder : NNode
    {
        public NFill Fill { get; set; }
        public NStroke InnerStroke { get; set; }
        public NStroke OuterStroke { get; set; }
        public NBorderSide LeftSide { get; set; }
        public NBorderSide TopSide { get; set; }
        public NBorderSide RightSide { get; set; }
        public NBorderSide BottomSide { get; set; }
        public NBorderCorner LeftTopCorner { get; set; }
        public NBorderCorner TopRightCorner { get; set; }
        public NBorderCorner RightBottomCorner { get; set; }
        public NBorderCorner BottomLeftCorner { get; set; }
        public NBorderCorner TopLeftCorner { get => LeftTopCorner; set => LeftTopCorner = value; }
        public NBorderCorner RightTopCorner { get => TopRightCorner; set => TopRightCorner = value; }
        public NBorderCorner BottomRightCorner { get => RightBottomCorner; set => RightBottomCorner = value; }
        public NBorderCorner LeftBottomCorner { get => BottomLeftCorner; set => BottomLeftCorner = value; }

        /// <summary>Gives every corner these inner and outer radiuses.</summary>
        public void SetRadiuses(double radius) => SetRadius(radius, radius);

        public static NBorder CreateFilledBorder(NColor color) => CreateFilledBorder(new NColorFill(color));

        public static NBorder CreateFilledBorder(NFill fill) => new NBorder { Fill = fill };

        public static NBorder CreateFilledBorder(NColor color, double outerRadius, double innerRadius) =>
            CreateFilledBorder(new NColorFill(color), null, null, outerRadius, innerRadius);

        public static NBorder CreateFilledBorder(NFill fill, double outerRadius, double innerRadius) =>
            CreateFilledBorder(fill, null, null, outerRadius, innerRadius);

        public static NBorder CreateFilledBorder(NFill fill, NStroke outerStroke, NStroke innerStroke, double outerRadius, double innerRadius)
        {
            var border = new NBorder { Fill = fill, OuterStroke = outerStroke, InnerStroke = innerStroke };
            border.SetRadius(outerRadius, innerRadius);
            return border;
        }

        void SetRadius(double outer, double inner)
        {
            NBorderCorner Corner() => new NBorderCorner { OuterXRadius = outer, OuterYRadius = outer, InnerXRadius = inner, InnerYRadius = inner };
            LeftTopCorner = Corner();
            TopRightCorner = Corner();
            RightBottomCorner = Corner();
            BottomLeftCorner = Corner();
        }
    }
}
