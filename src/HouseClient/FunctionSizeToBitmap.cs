/*
 * Delegate type for a function that makes a Bitmap from a width and height.
 */
using System.Drawing;
using HouseCommon;

namespace HouseClient
{
    public delegate Bitmap FunctionSizeToBitmap(int width, int height);
}
