/*
 * Declares the callback signatures used by the device interfaces. Most follow the (sender, args)
 * event pattern. CleaningItemChangedHandler passes an app name instead of a sender, and
 * CompressPhotoCompleted passes a compressed size and image.
 */
namespace ZALRELIN.Device
{
    public delegate void BackupDataTypeFinishedHandler(object sender, BackupDataTypeFinishedEventargs args);

    public delegate void BackupFinishedHandler(object sender, BackupFinishedEventargs args);

    public delegate void BackupPathChangedHandler(object sender, BackupPathChangedEventArgs e);

    /// <summary>
    /// 电池通知
    /// </summary>
    public delegate void BatteryNotifyEventHandler(object sender, BatteryNotifyEventArgs e);

    /// <summary>
    /// 压缩扫描前
    /// </summary>
    public delegate void BeforeCompressScanHandler(object sender, BeforeCompressScanArgs args);

    public delegate void CancelableProgressChangedEventHandler(object sender, CancelableProgressChangedEventArgs e);

    /// <summary>
    /// Passes the affected rubbish file directly rather than wrapping it in an EventArgs object.
    /// </summary>
    public delegate void CleanContentChangedHandler(object sender, IRubbishFileInfo fileInfo);

    public delegate void CleaningItemChangedHandler(string appName, IRubbishFileInfo fileInfo);

    /// <summary>
    /// 单张照片压缩完成
    /// </summary>
    public delegate void CompressPhotoCompleted(long compressedSize, System.Drawing.Image compressedImg);

    public delegate void ConnectionStepChangedEventHandler(object sender, ConnectionStepChangedEventArgs e);

    public delegate void DataItemChangeEventHandler(object sender, DataItemChangeEventArgs e);

    /// <summary>
    /// The delegate type of IDataItemListEvent.ItemCommited.
    /// </summary>
    public delegate void DataItemCommitedEventHandler(object sender, DataItemCommitedEventArgs e);
}
