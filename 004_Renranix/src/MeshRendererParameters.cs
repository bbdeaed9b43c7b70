/*
 * Captures the shadow, motion-vector and probe settings of a GameObject's MeshRenderer and can
 * later write the same values onto another object's MeshRenderer. Get and Set mirror each other
 * over the same six fields, so a field added to one must also be added to the other.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace Renranix
{
    class MeshRendererParameters
    {
        private ShadowCastingMode shadowCastingMode;
        private bool receiveShadows;
        private MotionVectorGenerationMode motionVectorGenerationMode;
        private LightProbeUsage lightProbeUsage;
        private ReflectionProbeUsage reflectionProbeUsage;
        private Transform probeAnchor;


        /// <summary>
        /// The fields keep their type defaults until GetParametersFromGameObject copies real values
        /// into them.
        /// </summary>
        public MeshRendererParameters()
        {
        }

        public MeshRendererParameters(GameObject gObj)
        {
            GetParametersFromGameObject(gObj);
        }

        public void GetParametersFromGameObject(GameObject gObj)
        {
            MeshRenderer mrend = gObj.GetComponent<MeshRenderer>();
            // Without a MeshRenderer nothing is read, so earlier captured or default values
            // remain.
            if (mrend == null) return;

            shadowCastingMode = mrend.shadowCastingMode;
            receiveShadows = mrend.receiveShadows;
            motionVectorGenerationMode = mrend.motionVectorGenerationMode;
            lightProbeUsage = mrend.lightProbeUsage;
            reflectionProbeUsage = mrend.reflectionProbeUsage;
            probeAnchor = mrend.probeAnchor;
        }

        public void SetParametersForGameObject(GameObject gObj)
        {
            MeshRenderer mrend = gObj.GetComponent<MeshRenderer>();
            // Objects without a MeshRenderer are left untouched.
            if (mrend == null) return;

            mrend.shadowCastingMode = shadowCastingMode;
            mrend.receiveShadows = receiveShadows;
            mrend.motionVectorGenerationMode = motionVectorGenerationMode;
            mrend.lightProbeUsage = lightProbeUsage;
            mrend.reflectionProbeUsage = reflectionProbeUsage;
            mrend.probeAnchor = probeAnchor;
        }
    }
}
