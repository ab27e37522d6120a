/*
 * Friend sources GC at 0 and Facebook at 1; Count, at 2, equals the number of sources.
 */
using System;	

namespace pellaNo
{
namespace Social
{
public enum EFriendType
{
    GC,
    Facebook,

    Count
}
}
}
