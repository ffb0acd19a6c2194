/*
 * Data holder for a shop item, carrying only an integer index.
 */
using System;
using UnityEngine;

public class SHOPITEMDATA 
{
    public int Index { get; set; }
}
