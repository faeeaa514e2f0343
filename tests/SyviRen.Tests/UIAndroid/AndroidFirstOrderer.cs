using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

// The UI framework resolves some platform services once per process (the colour transform, the
// image and extension implementors); the Android side's tests run first so these are the Android
// ones, while the core's tests use their own fakes through the service locator.
[assembly: TestCollectionOrderer("SyviRen.Tests.UIAndroid.AndroidFirstOrderer", "SyviRen.Tests")]

namespace SyviRen.Tests.UIAndroid
{
    public class AndroidFirstOrderer : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections) =>
            testCollections.OrderBy(c => c.DisplayName.Contains(".UIAndroid.") ? 0 : 1);
    }
}
