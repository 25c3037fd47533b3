/*
 * Two-value direction enum: DIR_READ equals 0, DIR_WRITE equals 1.
 */
using CPS_NoneDisplay.Data;

namespace CPS_NoneDisplay.Data
{
	public enum WRIFREQ_DIR
	{
		DIR_READ,
		DIR_WRITE
	}
}
