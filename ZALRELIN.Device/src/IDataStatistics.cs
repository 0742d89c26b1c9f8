/*
 * Groups per-category statistics for a device on top of IMobileReadSync. It holds one IStatItem
 * each for contacts, messages, apps, photos, music, media, playlists, movies, call log and events.
 */
namespace ZALRELIN.Device
{
    public interface IDataStatistics : IMobileReadSync
    {
        IStatItem Contacts
        { 
            get;
        }
        IStatItem Sms
        { 
            get;
        }
        IStatItem AppInfo
        { 
            get;
        }
        IStatItem Photos
        { 
            get; 
        }
        IStatItem Musics 
        { 
            get;
        }
        IStatItem Medias
        { 
            get;
        }
        IStatItem Playlists
        { 
            get;
        }
        IStatItem Movies
        { 
            get; 
        }
        IStatItem Calllog
        { 
            get; 
        }
        IStatItem Events
        {
            get;
        }
    }
}
