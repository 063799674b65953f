/*
 * Serializable wrapper holding the list of cross-promotion entries.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class CrossPromoData
{
    public List<CrossPromo> CrossPromos;
}
