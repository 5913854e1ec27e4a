// Stand-in for the Spine runtime's animation state. There is no skeletal animation here: the
// animation is set, and updating and applying it leave the skeleton as it stands.
namespace Spine
{
    public class AnimationStateData
    {
        public SkeletonData skeletonData;

        public AnimationStateData(SkeletonData skeletonData)
        {
            this.skeletonData = skeletonData;
        }
    }

    public class AnimationState
    {
        public AnimationState(AnimationStateData data)
        {
            Data = data;
        }

        public AnimationStateData Data { get; private set; }

        public void SetAnimation(int trackIndex, Animation animation, bool loop)
        {
        }

        public void Update(float delta)
        {
        }

        public void Apply(Skeleton skeleton)
        {
        }
    }
}
