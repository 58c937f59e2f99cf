// Stand-in for the Nevron Open Vision library (Nevron.Nov.UI): input event arguments, keys and borders.
using System;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;

namespace Nevron.Nov.UI
{
    public struct NKey
    {
        public NKey(ENKeyCode code)
        {
            Code = code;
        }

        public ENKeyCode Code { get; }
        public override string ToString() => Code.ToString();
    }

    public static class Keys
    {
    }

    public class NMouseEventArgs : NEventArgs
    {
        public NMouseEventArgs() { }
        public NMouseEventArgs(NNode target) : base(target) { }

        public NPoint ScreenPosition { get; set; }
        public NPoint CurrentTargetPosition { get; set; }
        public NPoint Position => CurrentTargetPosition;
    }

    public class NMouseButtonEventArgs : NMouseEventArgs
    {
        public NMouseButtonEventArgs() { }

        public NMouseButtonEventArgs(NNode target, ENMouseButtons button, int clicks) : base(target)
        {
            Button = button;
            Clicks = clicks;
        }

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
        public NMouseOverChangeEventArgs() { }
        public NMouseOverChangeEventArgs(NNode target) : base(target) { }
    }

    public class NKeyEventArgs : NEventArgs
    {
        public NKeyEventArgs() { }

        public NKeyEventArgs(NNode target, NKey key) : base(target)
        {
            Key = key;
        }

        public NKey Key { get; set; }
    }

    public class NInputCharEventArgs : NEventArgs
    {
        public NInputCharEventArgs() { }

        public NInputCharEventArgs(NNode target, char ch) : base(target)
        {
            Char = ch;
        }

        public char Char { get; set; }
    }

    public class NFocusChangeEventArgs : NEventArgs
    {
        public NFocusChangeEventArgs() { }
        public NFocusChangeEventArgs(NNode target) : base(target) { }
    }

    public class NBorderSide
    {
        public NFill Fill { get; set; }
        public NStroke InnerStroke { get; set; }
        public NStroke OuterStroke { get; set; }
    }

    public class NBorderCorner
    {
        public double InnerXRadius { get; set; }
        public double InnerYRadius { get; set; }
        public double OuterXRadius { get; set; }
        public double OuterYRadius { get; set; }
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

        public static NBorder CreateFilledBorder(NColor color) => CreateFilledBorder(new NColorFill(color));

        public static NBorder CreateFilledBorder(NFill fill) => new NBorder { Fill = fill };

        public static NBorder CreateFilledBorder(NColor color, double outerRadius, double innerRadius) =>
            CreateFilledBorder(new NColorFill(color), null, null, outerRadius, innerRadius);

        public static NBorder CreateFilledBorder(NFill fill, NStroke outerStroke, NStroke innerStroke, double outerRadius, double innerRadius)
        {
            var border = new NBorder { Fill = fill, OuterStroke = outerStroke, InnerStroke = innerStroke };
            border.SetRadius(outerRadius, innerRadius);
            return border;
        }

        public static NBorder CreateRoundedBorder(NColor color, double radius) => CreateFilledBorder(color, radius, radius);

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
