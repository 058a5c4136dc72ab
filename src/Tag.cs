/*
 * Gathers string constants, each spelled the same as its field name, so other code can refer to
 * these identifiers through one shared definition instead of repeating literals; the class holds
 * no state and no methods.
 */
using UnityEngine;

public class Tag
{
    public const string VerticalLayOut = "VerticalLayOut";
    public const string PropertyScrollText = "PropertyScrollText";
    public const string ChatImage = "ChatImage";
    public const string Mother = "Mother";
    public const string Publisher = "Publisher";
    public const string Renter = "Renter";
    public const string Cat = "Cat";
    public const string Caution = "Caution";
    public const string ASong = "ASong";
    public const string Passerby = "Passerby";
    public const string AMei = "AMei";
    public const string Na = "Na";
    public const string DaSao = "DaSao";
    public const string AWei = "AWei";
    public const string MeiQi = "MeiQi";
    public const string You = "You";
    public const string ShortSaving = "ShortSaving";
    public const string LongSaving = "LongSaving";
}
