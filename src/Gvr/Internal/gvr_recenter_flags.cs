/*
 * Internal recenter flag values; only None, zero, is defined.
 */
namespace Gvr.Internal {
  internal enum gvr_recenter_flags {
    None = 0,
  }
}
