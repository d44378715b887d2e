/*
 * Gathers product settings by running one subtask per setting type from the "types" input, one at
 * a time. Each finished or failed subtask triggers GetNext for the next type. Non-null "setting"
 * outputs are collected, and the set is published as "settings" when the queue empties. A failed
 * subtask does not stop the run.
 */
using System;
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.IOMessages.DIAG;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Workflows.Tasks
{
    /**
     * Stitches together subtasks to obtain all settings (state) exposed by a product.
     */
    public abstract class GetAllSettingsTask : WorkflowTask
    {
        private Queue<Type> TypesRemaining { get; set; }

        private HashSet<ProductSetting> Settings { get; set; }

        protected override void StartExecution()
        {
            Logger.T();

            // The input must be a HashSet<Type>, and the queue order is that set's enumeration
            // order.
            TypesRemaining = new Queue<Type> ((HashSet<Type>)FirstInputMatchingKey ("types"));
            Settings = new HashSet<ProductSetting> ();

            GetNext ();
        }

        protected override void OnSubtaskFinished (WorkflowTask task, Dictionary<string, object> output)
        {
            Logger.T ();

            base.OnSubtaskFinished (task, output);

            // Each subtask output must contain a "setting" key, because a Dictionary indexer
            // throws when the key is absent; a null value is skipped.
            ProductSetting setting = (ProductSetting)output ["setting"];
            if (setting != null)
                Settings.Add (setting);

            GetNext ();
        }

        protected override void OnSubtaskFailed (WorkflowTask task, Error error, bool terminal)
        {
            Logger.E ();

            base.OnSubtaskFailed (task, error, terminal);

            // A failure skips that type, so "settings" may hold fewer entries than the types
            // requested.
            GetNext ();
        }

        protected override void OnFinished ()
        {
            Logger.T ();

            Output ["settings"] = Settings;

            base.OnFinished ();
        }

        /// <summary>
        /// Subclasses must map each setting type to the subtask that reads it.
        /// </summary>
        protected virtual WorkflowTask TaskForSettingType (Type type)
        {
            throw new Exception ("Template method -- override in subclass.");
        }

        private void GetNext ()
        {
            Logger.T ();

            if (TypesRemaining.Count > 0)
            {
                Type type = TypesRemaining.Dequeue ();
                WorkflowTask task = TaskForSettingType (type);
                // Every subtask receives this task's "product" input as static input.
                task.StaticInput ["product"] = FirstInputMatchingKey ("product");
                RunSubtask (task);
            }
            else
            {
                OnFinished ();
            }
        }
    }
}
