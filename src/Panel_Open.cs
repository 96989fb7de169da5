/*
 * Declares an opening panel with no behaviour beyond what PanelView supplies.
 */
using BraraNex;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Panel_Open : PanelView
{
   
}
