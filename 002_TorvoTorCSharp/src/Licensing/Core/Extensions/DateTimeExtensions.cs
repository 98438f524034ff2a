using System;

namespace TorvoTor.Licensing.Core.Extensions
{
  public static class DateTimeExtensions
  {
    // whole days from today until the date: 0 on the day itself, negative once it has passed
    public static int DaysUntil(this DateTime date)
      => (date.Date - DateTime.Today).Days;
  }
}
