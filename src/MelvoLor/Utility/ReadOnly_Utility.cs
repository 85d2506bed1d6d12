using UnityEngine;
namespace MelvoLor.Utility
{
    /// <summary>
	/// Constant Attributes declared here
	/// </summary>
    public class ReadOnly_Utility : PropertyAttribute
    {

    }
}
