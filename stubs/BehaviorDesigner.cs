// Stand-in for the Behavior Designer asset: a behaviour tree is a Behaviour that holds named
// variables; the trees themselves (guards', zombies' and the dog's AI) are not run here.
using System.Collections.Generic;

namespace BehaviorDesigner.Runtime
{
    public abstract class SharedVariable { public abstract void SetValue(object value); }

    public class SharedFloat : SharedVariable
    {
        public float Value;
        public override void SetValue(object value) { Value = (float)value; }
    }

    public class BehaviorTree : UnityEngine.MonoBehaviour
    {
        Dictionary<string, SharedVariable> muuttujat = new Dictionary<string, SharedVariable>();
        public SharedVariable GetVariable(string name) { return muuttujat.TryGetValue(name, out SharedVariable v) ? v : null; }

        public void SetVariableValue(string name, object value)
        {
            if (!muuttujat.ContainsKey(name)) muuttujat[name] = new SharedFloat();
            muuttujat[name].SetValue(value);
        }

        internal override void Kloonattu() { muuttujat = new Dictionary<string, SharedVariable>(muuttujat); }
    }
}

// The namespace holds the asset's task types; a namespace needs one type to exist.
namespace BehaviorDesigner.Runtime.Tasks { public abstract class Task { } }

namespace BehaviorDesigner.Runtime.Tactical
{
    public class Health : UnityEngine.MonoBehaviour
    {
        public float currentHealth;
        public float maxHealth = 100;
    }
}
