/*
 * Makes a hidden copy of a LineRenderer under a new parent, then restyles and shows it each time
 * Apply is called. Create places the copy where the source sits relative to a reference transform,
 * gives it its own material instances, and copies the line's points and style settings. Apply then
 * overwrites the transform, colors, widths and sorting from an Item and enables the line. The
 * constructor is private, so every instance comes from Create and already holds a live
 * LineRenderer.
 */
using UnityEngine;

namespace App.Lobby
{
    internal sealed class LineRendererClone
    {
        private LineRendererClone(LineRenderer line)
        {
            this.Line = line;
        }

        public LineRenderer Line { get; private set; }

        /// <summary>
        /// Returns null when any argument is null, without throwing. The copy starts disabled, so
        /// nothing draws until the first Apply.
        /// </summary>
        public static LineRendererClone Create(LineRenderer source, Transform parent, Transform reference)
        {
            if (source == null || parent == null || reference == null)
            {
                return null;
            }
            GameObject clone = new GameObject(Localization.StringTable.StringAt153() + source.gameObject.name);
            // Parenting happens before CopyRelativeTransform, so the local position, rotation and
            // scale written there are read in the parent's space.
            clone.transform.SetParent(parent, false);
            CopyRelativeTransform(reference, source.transform, clone.transform);
            LineRenderer target = clone.AddComponent<LineRenderer>();
            Material[] sourceMaterials = source.sharedMaterials;
            // Each non-null material is copied, so color changes on the copy never reach the
            // source's shared materials. Null slots stay null, which keeps the slot count equal to
            // the source's.
            Material[] materials = new Material[sourceMaterials.Length];
            for (int index = 0; index < sourceMaterials.Length; index++)
            {
                materials[index] = sourceMaterials[index] == null ? null : new Material(sourceMaterials[index]);
            }
            target.sharedMaterials = materials;
            target.useWorldSpace = source.useWorldSpace;
            target.loop = source.loop;
            target.widthCurve = source.widthCurve;
            target.widthMultiplier = source.widthMultiplier;
            target.numCornerVertices = source.numCornerVertices;
            target.numCapVertices = source.numCapVertices;
            target.alignment = source.alignment;
            target.textureMode = source.textureMode;
            // positionCount is set first so the target has room for SetPositions. With zero points
            // the array copy is skipped.
            target.positionCount = source.positionCount;
            if (source.positionCount > 0)
            {
                Vector3[] positions = new Vector3[source.positionCount];
                source.GetPositions(positions);
                target.SetPositions(positions);
            }
            target.startColor = source.startColor;
            target.endColor = source.endColor;
            target.startWidth = source.startWidth;
            target.endWidth = source.endWidth;
            target.sortingLayerID = source.sortingLayerID;
            target.sortingOrder = source.sortingOrder;
            target.enabled = false;
            return new LineRendererClone(target);
        }

        /// <summary>
        /// Item values replace the ones copied in Create. alpha scales each color's own alpha, so a
        /// start alpha of 0.8 with alpha 0.5 becomes 0.4. sortingOffset is added to the item's
        /// order, so order 3 with offset 10 draws at 13.
        /// </summary>
        public void Apply(Item item, int sortingOffset, float alpha)
        {
            Transform transform = this.Line.transform;
            transform.localPosition = item.Offset;
            // Item.Rotation is the z rotation in degrees.
            transform.localRotation = Quaternion.Euler(0f, 0f, item.Rotation);
            transform.localScale = item.Scale;
            Color startColor = item.StartColor;
            Color endColor = item.EndColor;
            startColor.a *= alpha;
            endColor.a *= alpha;
            this.Line.startColor = startColor;
            this.Line.endColor = endColor;
            this.Line.startWidth = item.StartWidth;
            this.Line.endWidth = item.EndWidth;
            // Item.SortingLayerId is used directly, so it has to hold a valid layer ID.
            this.Line.sortingLayerID = item.SortingLayerId;
            this.Line.sortingOrder = item.SortingOrder + sortingOffset;
            this.Line.enabled = true;
        }

        /// <summary>
        /// Only the z rotation is carried over, as the signed difference from DeltaAngle: reference
        /// at 350° and source at 10° give 20°. Scale is the per-axis ratio of lossy scales, and the
        /// position is the source's world position seen from the reference.
        /// </summary>
        private static void CopyRelativeTransform(Transform reference, Transform source, Transform target)
        {
            Vector3 referenceScale = reference.lossyScale;
            Vector3 sourceScale = source.lossyScale;
            target.localPosition = reference.InverseTransformPoint(source.position);
            target.localRotation = Quaternion.Euler(0f, 0f, Mathf.DeltaAngle(reference.eulerAngles.z, source.eulerAngles.z));
            target.localScale = new Vector3(SafeDivide(sourceScale.x, referenceScale.x), SafeDivide(sourceScale.y, referenceScale.y), SafeDivide(sourceScale.z, referenceScale.z));
        }

        /// <summary>
        /// Divisors within 0.0001 of zero return value unchanged: 2 over 0 gives 2, while 2 over
        /// 0.5 gives 4.
        /// </summary>
        private static float SafeDivide(float value, float divisor)
        {
            return Mathf.Abs(divisor) < 0.0001f ? value : value / divisor;
        }
    }
}
