// Stand-in for the IK asset: AimPoser is real, the IK solving of AimIK and LookAtIK is not rebuilt.
using System;
using System.Linq;
using UnityEngine;
using NVector3 = System.Numerics.Vector3;

namespace RootMotion
{
    public class IKSolver
    {
        public Transform target;
        public Transform[] bones;
        public Vector3 IKPosition;

        public void Update()
        {
            if (target != null)
                IKPosition = target.position;
        }
    }
}

namespace RootMotion.FinalIK
{
    public class IK : MonoBehaviour
    {
        public IKSolver solver = new IKSolver();

        // Only recorded: the stand-in has no update of its own to stop.
        public void Disable()
        {
            enabled = false;
        }
    }

    public class AimIK : IK
    {
    }

    public class LookAtIK : IK
    {
    }
}

namespace RootMotion.Demos
{
    public class AimPoser : MonoBehaviour
    {
        public class Pose
        {
            public string name;
            public Vector3 direction;
        }

        public Pose[] poses;

        public Pose activePose { get; private set; }

        public Pose GetPose(Vector3 localDirection)
        {
            return poses.MinBy(pose => Angle(pose.direction, localDirection));
        }

        public void SetPoseActive(Pose pose)
        {
            activePose = pose;
        }

        static float Angle(Vector3 from, Vector3 to)
        {
            float cos = NVector3.Dot(NVector3.Normalize(from.ToNumerics()), NVector3.Normalize(to.ToNumerics()));
            return MathF.Acos(Math.Clamp(cos, -1, 1));
        }
    }
}
