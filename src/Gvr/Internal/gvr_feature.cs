/*
 * Internal feature identifiers; only HeadPose6dof, with value 3, is defined.
 */
namespace Gvr.Internal {
  internal enum gvr_feature {
    HeadPose6dof = 3,
  }
}
