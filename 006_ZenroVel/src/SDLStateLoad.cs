/*
 * Holds no state; its only member is a constructor that does nothing.
 */
using AppProtos;
using ProtoBuf;
using UnityEngine;

public class SDLStateLoad
{
   public SDLStateLoad()
   {
   }
}
