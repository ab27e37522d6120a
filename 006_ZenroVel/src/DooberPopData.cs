/*
 * Plain data pairing a currency type string with an amount.
 */
using UnityEngine;

public class DooberPopData
{
    public string currencyType;

    public int amount;
}
