/*
 * Property attribute with no fields; its presence is its only data.
 */
using UnityEngine;

namespace UnityEngine.PostProcessing
{
    public sealed class TrackballGroupAttribute : PropertyAttribute
    {
        public TrackballGroupAttribute()
        {
        }
    }
}
