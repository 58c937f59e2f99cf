/*
 * Maps a sequence of playback metadata into a list of start/end time pairs, one pair per item, in
 * source order, for binding. Any other input, including null, yields an empty list rather than
 * null, so the target always receives a collection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.Views.Converters
{
    public class PlaybackMetadataToKVPConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            IEnumerable<KeyValuePair<DateTime, DateTime>> result = new List<KeyValuePair<DateTime, DateTime>>();

            var playbackMetadataCollection = value as IEnumerable<PlaybackMetadata>;
            if (playbackMetadataCollection != null)
            {
                // ToList builds the list once, so later enumerations by the binding target do not
                // rerun the Select projection.
                result = playbackMetadataCollection
                    .Select(m => new KeyValuePair<DateTime, DateTime>(m.StartTime, m.EndTime))
                    .ToList();
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
