/*
 * Pairs a point amount with an optional origin transform for event reward spawning.
 */
using UnityEngine;

public class EventDooberRequest
{
  public int amount;
  public Transform origin;

  public EventDooberRequest(int amount, Transform origin)
  {
    this.amount = amount;
    this.origin = origin;
  }
}
