/*
 * Describes a device photo: an IMedia with an object id that adds type, orientation, pixel size,
 * bit rate and compression fields.
 */
namespace ZALRELIN.Device
{ 
    /// <summary>
    /// IPhone中的照片抽象接口
    /// </summary>
    public interface IPhoto : IMedia, IObjectIdKeyDataItem, IFileMedia, IBaseMedia
    {
        PhotoType PhotoType { get; }
        PhotoOrientation Orientation { get; }

        uint Width
        {
            get;
            set;
        }

        uint Height
        {
            get;
            set;
        }

        uint BitRate
        {
            get;
            set;
        }

        int Compatibility
        {
            get;
            set;
        }

        string RawPath
        {
            get;
            set;
        }

        string DecompatibilityPath
        {
            get;
            set;
        }
        /// <summary>
        /// NeedCompress, AfterCompressSize and CompressRatio all have setters, so compression
        /// results can be stored on the photo itself.
        /// </summary>
        bool NeedCompress
        {
            get;
            set;
        }
        long AfterCompressSize
        {
            get;
            set;
        }
        double CompressRatio
        {
            get;
            set;
        }

    }
}
