using System;

public class TimeHelper {

    // The current time counted in seconds: each download URL is new, so no cache answers it.
    public static long TickSec() {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }
}
