/*
 * Callback type that receives an info string, an integer channel and a title string.
 */
using System;
using UnityEngine;

namespace com.priravo.gate
{
    public delegate void OnAlert(String info, int channel, String title);
}
