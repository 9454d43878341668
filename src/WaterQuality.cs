/*
 * Orders water quality levels so higher settings have larger numeric values.
 */
using System;


[Serializable]
public enum WaterQuality
{
   High = 2,
   Medium = 1,
   Low = 0
}
