/*
 * Wraps an AdjustableArrowCap so its shape settings can be saved and restored through the
 * persistence interface. Each setting is stored under its own name with a default value.
 */
using System.Drawing.Drawing2D;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Annotation
{
    /// <summary>
    /// Provides serialization support for our custom arrow cap
    /// </summary>
    public sealed class SerializableArrowCap : IPersistable
    {
        internal AdjustableArrowCap _internalArrowCap;
        internal AdjustableArrowCap Cap { get { return _internalArrowCap; } }

        //empty constructor is needed for the persistence loading
        public SerializableArrowCap()
        {
        }

        public SerializableArrowCap(AdjustableArrowCap adjustableArrow)
        {
            _internalArrowCap = adjustableArrow;
        }

        #region IPersistable Members

        /// <summary>
        /// One method handles both saving and loading. A cap built with the parameterless
        /// constructor has none, so a 5×5 filled cap is created first and then overwritten field by
        /// field.
        /// </summary>
        void IPersistable.Serialize(bool saving, IPersistBase persist)
        {
            if (_internalArrowCap == null)
                _internalArrowCap = new AdjustableArrowCap(5, 5, true);

            _internalArrowCap.BaseCap = (LineCap)persist.Serialize("BaseCap", _internalArrowCap.BaseCap, LineCap.Triangle);

            // A property cannot be passed by ref, so each value is copied to a local, serialized,
            // and written back to the cap. This updates the cap on load and leaves it unchanged on
            // save.
            float floatValue = _internalArrowCap.BaseInset;
            persist.Serialize("BaseInset", ref floatValue, 1f);
            _internalArrowCap.BaseInset = floatValue;

            bool filled = _internalArrowCap.Filled;
            persist.Serialize("Filled", ref filled, true);
            _internalArrowCap.Filled = filled;

            floatValue = _internalArrowCap.Height;
            // The Height and Width defaults of 5 match the cap created above, as does the Filled
            // default of true.
            persist.Serialize("Height", ref floatValue, 5f);
            _internalArrowCap.Height = floatValue;

            floatValue = _internalArrowCap.Width;
            persist.Serialize("Width", ref floatValue, 5f);
            _internalArrowCap.Width = floatValue;

            floatValue = _internalArrowCap.MiddleInset;
            persist.Serialize("MiddleInset", ref floatValue, 0f);
            _internalArrowCap.MiddleInset = floatValue;

            _internalArrowCap.StrokeJoin = (LineJoin)persist.Serialize("StrokeJoin", _internalArrowCap.StrokeJoin, LineJoin.Miter);

            floatValue = _internalArrowCap.WidthScale;
            persist.Serialize("WidthScale", ref floatValue, 1f);
            _internalArrowCap.WidthScale = floatValue;
        }

        #endregion
    }
}
