/*
 * Manages a fixed column of numOfSpawnPos slots laid out top to bottom inside a container, with
 * index 0 as the top slot. Elements still travelling on a spline wait in pendingList.
 * PushIntoQueue moves the newest pending element that has finished travelling into the first empty
 * slot. Popping frees a slot, and BubbleElements then moves the elements below it up by one.
 * Movement is only reported through the BubbleAnimation and PopAnimation actions, and emptying
 * every slot raises QueueCleared. Awake builds the slot arrays, so no other method can run before
 * it.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Utilities;

public class DooberQueue : MonoBehaviour
{
    public GameObject[] queueAnchorPositions;
    public RectTransform DooberQueueContainer;
    public int numOfSpawnPos;

    DooberElement[] queueElements;

    List<DooberElement> pendingList;

    public Action<Vector3, DooberElement> BubbleAnimation;
    public Action<DooberElement> PopAnimation;

    public bool IsQueueFull {
        get
        {
            // With 3 slots, 1 occupied and 2 pending, 1 + 2 >= 3 makes the queue count as full
            // even though two slots are still empty.
            return queueElements.All(q => q != null) || queueElements.Count(q => q != null) + pendingList.Count >= numOfSpawnPos;
        }
    }

    void Awake () {
        SetupDooberQueue();
        pendingList = new List<DooberElement>(); 
    }

    public void ElementFinishedBubble(DooberElement element)
    {
        element.IsBubbling = false;
        // An element counts as being at the top when it finishes within 1 world unit of slot 0's
        // anchor.
        element.IsInTopQueue = Vector3.Distance(element.transform.position, queueAnchorPositions[0].transform.position) < 1f;

        if (element.IsInTopQueue)
        {
            // The top element is only popped while some pending element has stopped pathing and is
            // ready to take its place.
            if (pendingList.Count(p => !p.IsSplinePathing) > 0)
            {
                Pop(element);
            }
        }
    }

    //This method is called when a DooberElement is just sent off on a spline
    public void PendingPop(DooberElement elementToQueue)
    {
        // When every slot is filled and the top element is not animating, the top element is
        // popped before the new element is recorded as pending.
        if (queueElements.All(q => q != null) && !queueElements[0].IsBubbling)
        {
            Pop(0);
            BubbleElements();
        }
        pendingList.Add(elementToQueue);
    }

    public void Pop(DooberElement element)
    {
        for (int i = 0; i < queueElements.Length; i++)
        {
            if (queueElements[i] == element)
            {
                Pop(i);
                BubbleElements();
                break;
            }
        }

        // This runs even when the element was found in a slot, so an element that is pending also
        // gets its pop animation and leaves the list.
        if (pendingList.Remove(element))
        {
            Safe.FireAction(PopAnimation, element);
        }
    }

    public void PushIntoQueue()
    {
        //If queue is all full
        if (queueElements.All(q => q != null))
        {
            // A full queue first drops its top element and shifts the rest up. The coroutine then
            // places the pending element once a slot is free.
            Pop(0);
            BubbleElements();

            StartCoroutine(WaitUntilNotfull());

        }
        else //find the first empty slot
        {
            int index = GetAvailableSlot();
            // LastOrDefault takes the most recently added pending element that has finished
            // pathing. If there is none, the slot receives null and stays empty.
            AssignToQueue(index, pendingList.LastOrDefault(p => !p.IsSplinePathing));
            pendingList.Remove(queueElements[index]);
            Safe.FireAction(BubbleAnimation, queueAnchorPositions[index].transform.position, queueElements[index]);
        }
    }

    void AssignToQueue(int index, DooberElement doober)
    {
        queueElements[index] = doober;
    }

    void SwapQueueElements(int from, int to)
    {
        // The swap helper returns a sequence, so the whole array is replaced by a new one.
        queueElements = ExtensionMethods.Swap(queueElements, from, to).ToArray();
    }

    //Run method after the top element in the que has been popped
    void BubbleElements()
    {   
        // Scans from the top. After the first empty slot, or after the top is popped from a full
        // queue, each later occupied slot moves up one. For example, [null, B, C] becomes [B,
        // null, C] and then [B, C, null].
        bool shouldBubble = false;

        for (int i = 0; i < queueElements.Length; i ++)
        {
            if (queueElements[i] != null && i == 0) //this must be bottom element in queue
            {
                if (queueElements.All(q => q != null))
                {
                    // Handle current bottom-most doober
                    if (!queueElements[i].GetComponent<DooberElement>().IsBubbling)
                    {
                        Pop(i);
                        shouldBubble = true;
                    }

                    continue;
                }
            }
            
            if (queueElements[i] != null && shouldBubble)
            {
                Bubble(i);
            }

            else if(queueElements[i] == null)
            { 
                shouldBubble = true;
            }
        }
    }

    void FillWithPending()
    {
        for (int i = 0; i < queueElements.Length; i++)
        {
            // Filling stops as soon as no pending element is out of its spline, and any remaining
            // empty slots are left for a later call.
            if (pendingList.Count(p => !p.GetComponent<DooberElement>().IsSplinePathing) == 0)
                break;

            if (queueElements[i] == null) 
            {
                AssignToQueue(i, pendingList.LastOrDefault(p => !p.IsSplinePathing));
                pendingList.Remove(queueElements[i]);
                Safe.FireAction(BubbleAnimation, queueAnchorPositions[i].transform.position, queueElements[i]);
            }
        }
    }

    IEnumerator WaitUntilNotfull()
    {
        //hopefully, this will never stall the game
        while (queueElements.All(q => q != null))
        {
            yield return null;
        }

        int index = GetAvailableSlot();

        AssignToQueue(index, pendingList.LastOrDefault(p => !p.IsSplinePathing));
        pendingList.Remove(queueElements[index]);
        Safe.FireAction(BubbleAnimation, queueAnchorPositions[index].transform.position, queueElements[index]);
    }

    void Pop(int element)
    {
        bool wasBubbling = element == 0 ? queueElements[0].GetComponent<DooberElement>().IsBubbling : false;

        Safe.FireAction(PopAnimation, queueElements[element]);

        queueElements[element] = null;

        // QueueCleared is raised only when this pop leaves every slot empty.
        if (queueElements.All(q => q == null))
        {         
            gtGameManager.instance.EventHandler.Raise(new gtEvent(EDoobersPop.QueueCleared));
        }
    }

    void Bubble(int element)
    {
        // Slot 0 has no slot above it, so bubbling it does nothing.
        if (element > 0)
        {
            SwapQueueElements(element, element - 1);
            Safe.FireAction(BubbleAnimation, queueAnchorPositions[element - 1].transform.position, queueElements[element - 1]);
        }
    }

    int GetAvailableSlot()
    {
        for(int i = 0; i < queueElements.Length; i ++)
        {
            if (queueElements[i] == null)
                return i;
        }

        // When no slot is empty, the last index is returned.
        return queueElements.Length - 1;
    }

    public Vector3 GetQueuePosition()
    {
        for (int i = 0; i < queueElements.Length; i++)
        {
            if (queueElements[i] == null)
                return queueAnchorPositions[i].transform.position;
        }

        // When every slot is filled, the last anchor's position is used.
        return queueAnchorPositions.LastOrDefault().transform.position;
    }

    void SetupDooberQueue()
    {
        float centerX = DooberQueueContainer.rect.center.x;
        float[] yValues = new float[numOfSpawnPos];

        queueAnchorPositions = new GameObject[numOfSpawnPos];
        queueElements = new DooberElement[numOfSpawnPos];

        float buttonHeight = DooberQueueContainer.rect.height / numOfSpawnPos;

        for (int i = 0; i < numOfSpawnPos; i++)
        {
            // For example, a container 300 high with 3 slots gives a step of 100, so the slot
            // centres are at yMax−50, yMax−150 and yMax−250, which puts index 0 on top.
            yValues[i] = DooberQueueContainer.rect.yMax - (i + 0) * buttonHeight - buttonHeight / 2;
        }

        for (int i = 0; i < numOfSpawnPos; i++)
        {
            // Anchor objects are created at runtime and replace whatever the public array held in
            // the inspector.
            queueAnchorPositions[i] = new GameObject("Spawn Pos " + i, typeof(RectTransform));
            queueAnchorPositions[i].transform.SetParent(DooberQueueContainer);
            queueAnchorPositions[i].transform.localScale = Vector3.one;

            ((RectTransform)queueAnchorPositions[i].transform).anchoredPosition = new Vector3(centerX, yValues[i]);
        }
    }
}
