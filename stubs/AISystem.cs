// Stand-in for the AI kit (namespace AISystem): conditions with their owner, float parameters and the category attribute.
using System;

namespace AISystem
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CategoryAttribute : Attribute
    {
        public CategoryAttribute(string category) { }
    }

    public class FloatParameter
    {
        public float value;
    }

    // The state machine that owns a condition and resolves its parameters; the host enters the state and checks it.
    public class StateMachine
    {
        public float GetValue(FloatParameter parameter) => parameter.value;
    }

    public abstract class BaseCondition
    {
        public StateMachine owner;
        public virtual void OnEnter() { }
        public abstract bool Validate();
    }
}
