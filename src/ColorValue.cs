/*
 * Named colors, each stored as a three-number integer array in a public static field. The fields
 * are not readonly and arrays are references, so writing one element changes that color for every
 * user. lilac and purple hold equal values.
 */
using UnityEngine;

// 颜色.
public static class ColorValue
{
    public static int[] red=new int[]{ 245, 53, 14 };//红
    public static int[] roseRed = new int[] { 246, 59, 217 };//玫红
    public static int[] purplishRed = new int[] { 249, 18, 128 };  //紫红
    public static int[] lilac = new int[] { 174, 145, 255 };//紫
    public static int[] purple= new int[] { 174, 145, 255 };//紫
    public static int[] blue = new int[] { 42, 115, 226 };//蓝
    public static int[] babyBlue = new int[] { 50, 211, 246 };//天蓝
    public static int[] blueGreen = new int[] { 45, 227, 195 };//蓝绿
    public static int[] turquoise = new int[] { 46, 231, 129 };//绿松
    public static int[] powderGreen = new int[] { 193, 252, 207 };//粉绿
    public static int[] green = new int[] { 123, 218, 0 };//绿
}
