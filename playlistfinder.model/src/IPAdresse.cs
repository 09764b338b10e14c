/*
 * Represents an IPv4 address as four octets plus a cached 12-digit zero-padded key, and that key
 * drives equality, hashing and ordering. Addresses come from dotted text or from four ints. Next
 * returns a fresh copy incremented with carry from the last octet toward the first, so callers can
 * step through a range and compare against an end address with the operators.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace playlistfinder.model
{
    public class IPAdresse : IComparable<IPAdresse>
    {
        /// <summary>
        /// Octets in order, index 0 being the leftmost; only AddAtPosition changes them after Init.
        /// </summary>
        private IList<int> position;
        private string positionAsString;

        public IPAdresse(string ip)
        {
            // Splits on dots and parses each part; only the first four parts are used.
            var ipAsPosition = ip.Split('.').Select(int.Parse).ToList();
            Init(ipAsPosition[0], ipAsPosition[1], ipAsPosition[2], ipAsPosition[3]);
        }

        public IPAdresse(int position0, int position1, int position2, int position3)
        {
            Init(position0, position1, position2, position3);
        }

        private void Init(int position0, int position1, int position2, int position3)
        {
            position = new List<int>();
            position.Add(position0);
            position.Add(position1);
            position.Add(position2);
            position.Add(position3);
            positionAsString = AsString();
        }

        public IPAdresse Next()
        {
            // Copies first so the current address stays unchanged.
            var ip = new IPAdresse(position[0], position[1], position[2], position[3]);
            ip.AddAtPosition(3);
            return ip;
        }

        private void AddAtPosition(int index0)
        {
            if (position[index0] == 255)
            {
                if (index0 == 0)
                {
                    throw new Exception("IP darf nich größer als 255.255.225.255 sein");
                }
                else
                {
                    position[index0] = 0;
                    AddAtPosition(--index0);
                }
            }
            else
            {
                position[index0]++;
                // Refreshes the key after any increment, which also covers octets zeroed earlier
                // by the carry.
                positionAsString = AsString();
            }
        }

        public static bool operator <(IPAdresse adresse1, IPAdresse adresse2)
        {
            return adresse1.CompareTo(adresse2) < 0;
        }

        public static bool operator ==(IPAdresse adresse1, IPAdresse adresse2)
        {
            if (ReferenceEquals(null, adresse1)) return false;
            if (ReferenceEquals(null, adresse2)) return false;

            return adresse1.positionAsString == adresse2.positionAsString;
        }

        public static bool operator !=(IPAdresse adresse1, IPAdresse adresse2)
        {
            return !(adresse1 == adresse2);
        }

        public static bool operator >(IPAdresse adresse1, IPAdresse adresse2)
        {
            return adresse1.CompareTo(adresse2) > 0;
        }

        public static bool operator >=(IPAdresse adresse1, IPAdresse adresse2)
        {
            return adresse1.CompareTo(adresse2) >= 0;
        }

        public static bool operator <=(IPAdresse adresse1, IPAdresse adresse2)
        {
           return adresse1.CompareTo(adresse2) <= 0;
        }

        public int CompareTo(IPAdresse other)
        {
            // Because every key has twelve digits, comparing the strings orders addresses
            // numerically, octet by octet.
            return String.Compare(positionAsString, other.positionAsString, StringComparison.InvariantCulture);
        }

        private string AsString()
        {
            return String.Format("{0}{1}{2}{3}", position[0].ToString("000"), position[1].ToString("000"), position[2].ToString("000"), position[3].ToString("000")); 
        }

        public override string ToString()
        {
            // Prints the unpadded dotted form, unlike the key.
            return string.Join(".", position);
        }

        public bool Equals(IPAdresse other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return other == this;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof (IPAdresse)) return false;
            return Equals((IPAdresse) obj);
        }

        public override int GetHashCode()
        {
            // Hashes the same key that equality compares, so equal addresses hash alike.
            return positionAsString.GetHashCode();
        }
    }
}
