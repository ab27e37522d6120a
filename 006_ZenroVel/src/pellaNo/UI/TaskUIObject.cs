/*
 * Base for UI objects that show or hide a Task, which SetTaskReference stores for the subclass and
 * OnDestroy clears.
 */
using System;
using pellaNo.Collections;
using pellaNo.GameSystems;
using pellaNo.Objects;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace pellaNo.UI
{
    [Serializable]
    public abstract class TaskUIObject : gtUIObject
    {
        protected Task task;

        protected TaskUIObject()
        {
        }

        public abstract void HideTask();

        public abstract void ShowTask();

        /// <summary>
        /// Start runs Init right away, so the clone's RectTransform is ready before the caller uses
        /// it; the cast throws if the clone is not a T.
        /// </summary>
        public static T CreateObject<T>(UnityEngine.Object taskObj, string name = "task_object") where T : TaskUIObject
        {
            T obj = (T)(UnityEngine.Object.Instantiate(taskObj));
            obj.name = name;
            obj.Start();
            return obj;
        }

        public virtual void SetTaskReference(Task task)
        {
            this.task = task;
        }

        public void OnDestroy()
        {
            task = null;
            base.OnDestroy();
        }
    }

}
