/*
 * Video clip with an expiry event and flag; Show returns an operation.
 */
using System;
using Zenmetor.AOps;

namespace Zenmetor.VideoService
{
    public interface IVideoClip
    {
        event Action expired;
        bool isExpired { get;}

        IOperation Show();
    }
}
