/*
 * Wraps an IMemoryCache taken from the service provider and keeps a side set of every key added
 * through Add, because the cache itself cannot be searched by pattern. Add and Remove update both
 * stores. Keys that expire on their own stay in the set until removed.
 */
using System.Text.RegularExpressions;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using QUASATEC.Core.Utilities;

namespace QUASATEC.Core.Caching.Microsoft;

public class MemoryCacheManager : ICacheManager
{
    private readonly IMemoryCache _cache;
    /// <summary>
    /// Holds only keys added through Add. Every access locks on the set itself.
    /// </summary>
    private readonly HashSet<string> _keys;

    public MemoryCacheManager()
    {
        _cache = ServiceTools.ServiceProvider.GetService<IMemoryCache>();
        _keys = new HashSet<string>();
    }

    public T Get<T>(string key)
    {
        return _cache.Get<T>(key);
    }

    // Cache'den veri gönderir
    public object Get(string key)
    {
        return _cache.Get(key);
    }

    // Cache'e verileri ekler
    public void Add(string key, object data, int duration)
    {
        // The duration is in minutes and counts from now, so 5 expires the entry five minutes
        // after adding.
        _cache.Set(key, data, TimeSpan.FromMinutes(duration));
        lock (_keys) _keys.Add(key);
    }

    // Cache kontrolü
    public bool IsAdd(string key)
    {
        return _cache.TryGetValue(key, out _);
    }

    // Direk keyi verilen değeri cacheden siler
    public void Remove(string key)
    {
        if (_cache.TryGetValue(key, out _)) _cache.Remove(key);
        lock (_keys) _keys.Remove(key);
    }

    // Key + deger verilen kalıptaki tüm değerleri tutarlı bir şekilde Cachten kaldırır.
    public void RemoveByPattern(string pattern)
    {
        var regex = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.Compiled);
        List<string> itemsToRemove;
        lock (_keys)
        {
            // Matching is case-insensitive and unanchored, so pattern "user" matches key
            // "GetUser_1". Keys leave the set under the lock, and the cache entries are removed
            // after it is released.
            itemsToRemove = _keys.Where(x => regex.IsMatch(x)).ToList();
            _keys.ExceptWith(itemsToRemove);
        }
        // Kalıba uyan tüm key leri memorycacheden kaldırıyor.
        foreach (var itemToRemove in itemsToRemove) _cache.Remove(itemToRemove);
    }
}
