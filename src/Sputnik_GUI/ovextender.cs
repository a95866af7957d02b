/*
 * Extension helpers on OV: IsGuiObject tests Object() for GuiObject; GetGuiObject casts directly,
 * so check first.
 */
using System;

namespace Sputnik
{
    public static class OvExtender
    {
        public static Boolean IsGuiObject(this OV value)
        {
            return value.Object() is GuiObject;
        }

        public static GuiObject GetGuiObject(this OV value)
        {
            return (GuiObject)(value.Object());
        }
    }
}
