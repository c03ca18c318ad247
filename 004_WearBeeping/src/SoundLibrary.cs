/*
 * Creates one Sound per index from raw resources the first time that index is requested, caches it
 * for later calls, and disposes every cached sound in Dispose.
 */
using Android.Content;
using System.Collections.Generic;
using System.Reflection;
using WearBeeping.Common;
using WearBeeping.Impl;

namespace WearBeeping
{
    public class SoundLibrary
    {

        readonly Context context;
        private Dictionary<int, Sound> sounds = new Dictionary<int, Sound>();

        public SoundLibrary(Context context)
        {
            this.context = context;
        }

        public Sound GetSoundByIndex(int index)
        {
            if(!sounds.ContainsKey(index))
            {             
                // Index 7 looks up the raw resource field "_7"; an index with no such field falls
                // back to resource _1, which is then cached under the requested index.
                var fieldInfo = typeof(Resource.Raw).GetField(string.Format("_{0}", index), BindingFlags.Static | BindingFlags.Public);
                int soundId = Resource.Raw._1;
                if (fieldInfo != null)
                {
                    soundId = (int)fieldInfo.GetValue(null);
                }
                sounds.Add(index, new Sound(context, soundId));
            }

            return sounds[index];
        }
        public void Dispose()
        {
            // Disposes every Sound created so far.
            foreach (var item in sounds)
            {
                item.Value.Dispose();
            }
        }
    }
}
