// Stands in for Spine's skeleton (Spine.Skeleton): keeps the attachment each slot shows; the setup pose
// drops what was set.
using System.Collections.Generic;

namespace Spine
{
    public class Skeleton
    {
        private readonly Dictionary<string, string> attachments = new Dictionary<string, string>();

        internal Skeleton(SkeletonData data)
        {
            Data = data;
        }

        public SkeletonData Data { get; private set; }

        public void SetToSetupPose()
        {
            attachments.Clear();
        }

        public void SetAttachment(string slotName, string attachmentName)
        {
            attachments[slotName] = attachmentName;
        }
    }
}
