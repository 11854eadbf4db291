/*
 * Holds panorama parameters as plain get/set properties, to be stored with image data. Only the
 * time stamp and hash code get values at construction; every other field starts at its default,
 * null for strings and zero for numbers. No property validates its input or derives anything from
 * other fields.
 */
using System;

namespace norvaLin.DataController
{
    /// <summary>
    /// All essential panorama parameters. To be stored with image data.
    /// </summary>
    public class PanoramaProperties
    {
        /// <summary>
        /// TimeStamp is filled by the constructor. The other strings stay null until set.
        /// </summary>
        string timeStamp;               // scan time
        string description;             // panorama description
        string scanID;                  // scan ID
        string volumeID;                // volume ID
        string sourceInfo;              // source information
        double voxelSizeX;              // x voxel size
        double voxelSizeZ;              // z voxel size
        int projSizeX;                  // x projection size
        int projSizeY;                  // y projection size
        double angle;                   // main curve angle
        double thicknessScale;          // thickness scale
        int curveType;                  // main curve preset
        double positionX;               // entrance point X
        double positionY;               // entrance point Y
        double inspectionP;             // inspection area parameter P
        double inspectionQ;             // inspection area parameter Q
        double inspectionR;             // inspection area parameter R
        /// <summary>
        /// A stored value, not computed from the other fields and unrelated to GetHashCode; it
        /// stays 0 until HashCode is set.
        /// </summary>
        int hashCode = 0;               // hash code

        public PanoramaProperties()
        {
            // Local time at construction, as a 12-digit string of year, month, day, hour and
            // minute. Two objects created in the same minute get the same stamp.
            timeStamp = System.DateTime.Now.ToString("yyyyMMddHHmm");
            hashCode = 0;
        }

        public string TimeStamp
        {
            get
            {
                return timeStamp;
            }
            set
            {
                // Accepts any string, with no check against the yyyyMMddHHmm layout the
                // constructor uses.
                timeStamp = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        public string ScanID
        {
            get
            {
                return scanID;
            }
            set
            {
                scanID = value;
            }
        }

        public string VolumeID
        {
            get
            {
                return volumeID;
            }
            set
            {
                volumeID = value;
            }
        }

        public string SourceInfo
        {
            get
            {
                return sourceInfo;
            }
            set
            {
                sourceInfo = value;
            }
        }

        public double VoxelSizeX
        {
            get
            {
                return voxelSizeX;
            }
            set
            {
                // No range check: zero or negative voxel sizes are stored as given.
                voxelSizeX = value;
            }
        }

        public double VoxelSizeZ
        {
            get
            {
                return voxelSizeZ;
            }
            set
            {
                voxelSizeZ = value;
            }
        }

        public int ProjSizeX
        {
            get
            {
                return projSizeX;
            }
            set
            {
                // Projection sizes are plain ints with no bounds; negative values are kept.
                projSizeX = value;
            }
        }

        public int ProjSizeY
        {
            get
            {
                return projSizeY;
            }
            set
            {
                projSizeY = value;
            }
        }

        public double Angle
        {
            get
            {
                return angle;
            }
            set
            {
                angle = value;
            }
        }

        public double ThicknessScale
        {
            get
            {
                return thicknessScale;
            }
            set
            {
                thicknessScale = value;
            }
        }

        public int CurveType
        {
            get
            {
                return curveType;
            }
            set
            {
                // A plain int, so any number is accepted as the curve preset.
                curveType = value;
            }
        }

        public double PositionX
        {
            get
            {
                return positionX;
            }
            set
            {
                positionX = value;
            }
        }

        public double PositionY
        {
            get
            {
                return positionY;
            }
            set
            {
                positionY = value;
            }
        }

        public double InspectionP
        {
            get
            {
                return inspectionP;
            }
            set
            {
                // P, Q and R are stored independently; nothing here relates them.
                inspectionP = value;
            }
        }

        public double InspectionQ
        {
            get
            {
                return inspectionQ;
            }
            set
            {
                inspectionQ = value;
            }
        }

        public double InspectionR
        {
            get
            {
                return inspectionR;
            }
            set
            {
                inspectionR = value;
            }
        }

        /// <summary>
        /// Expression-bodied accessors for the same field the constructor sets to 0.
        /// </summary>
        public int HashCode { get => hashCode; set => hashCode = value; }
    }
}
