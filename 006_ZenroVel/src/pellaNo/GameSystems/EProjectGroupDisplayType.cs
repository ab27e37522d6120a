/*
 * Group display modes; Count, at 3, equals the number of modes listed before it.
 */
using System;

namespace pellaNo
{
namespace GameSystems
{
public enum EProjectGroupDisplayType
{
    All = 0,
    Sequential = 1,
    Random = 2,
    Count = 3,
};
}
}
