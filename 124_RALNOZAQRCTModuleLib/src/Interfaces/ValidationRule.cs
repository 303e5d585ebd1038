/*
 * Base validation rule that tracks per-run state (skipped, executed, error list). Subclasses
 * override Validate, ResetState and RuleName. Callers reset the state through ResetState before a
 * new run.
 */
using System.Collections.Generic;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public class ValidationRule
    {
        public enum ValidationClass
        {
            Functionality,
            Performance
        };

        protected string _name;

        /// <summary>
        /// An empty or whitespace name falls back to RuleName(), so the base class reports
        /// "Validation Rule Base" until a name is set.
        /// </summary>
        public string Name { get => string.IsNullOrWhiteSpace(_name) ? RuleName() : _name; set => _name = value; }


        public bool Critical { get; set; }

        public ValidationClass Class { get; set; }

        /// <summary>
        /// This stays null until Validate or ResetState runs.
        /// </summary>
        public List<string> ErrorMessages { get; set; }
        
        public bool WasExecuted { get; set; }
        public bool Skip { get; set; }

        /// <summary>
        /// The base version clears errors, sets WasExecuted unless Skip is set, and always passes.
        /// Overrides can call it first to start with a fresh list.
        /// </summary>
        public virtual bool Validate()
        {
            ErrorMessages = new List<string>();
            if (!Skip)
            {
                WasExecuted = true;
            }
            return true;
        }

        /// <summary>
        /// The base version ignores parent.
        /// </summary>
        public virtual void ResetState(Group parent)
        {
            Skip = false;
            WasExecuted = false;
            ErrorMessages = new List<string>();
        }

        protected virtual string RuleName()
        {
            return "Validation Rule Base";
        }
    }
}
