/*
 * Nine bending modes in groups of three by their YUP, XUP or ZUP suffix, then _HB_OFF.
 */
using UnityEngine;

namespace Battlehub.HorizonBending
{
    public enum BendingMode
    {
        _HB_XZ_YUP,
        _HB_X_YUP,
        _HB_Z_YUP,

        _HB_YZ_XUP,
        _HB_Y_XUP,
        _HB_Z_XUP,

        _HB_XY_ZUP,
        _HB_X_ZUP,
        _HB_Y_ZUP,

        _HB_OFF
    }
}
