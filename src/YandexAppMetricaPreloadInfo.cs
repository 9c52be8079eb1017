using System.Collections.Generic;

/// <summary>
/// Данные для отслеживания приложения, установленного через внешние источники
/// </summary>
[System.Serializable]
public sealed class YandexAppMetricaPreloadInfo
{
    /// <summary>
    /// TrackingID для отслеживания установки
    /// </summary>
    public string TrackingId { get; private set; }

    /// <summary>
    /// Дополнительная информация для отслеживания установки
    /// </summary>
    public Dictionary<string, string> AdditionalInfo { get; private set; }

    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="trackingId">TrackingID для отслеживания установки</param>
    public YandexAppMetricaPreloadInfo(string trackingId)
    {
        TrackingId = trackingId;
        // AdditionalInfo always starts as an empty dictionary, never null, so callers can add
        // entries straight away.
        AdditionalInfo = new Dictionary<string, string>();
    }
}
