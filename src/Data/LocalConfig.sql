-- LocalConfig.db: the battle recordings GameReplayDataManager writes (InsertInto "Replay": id, seed, JSON data).
-- It ships empty in StreamingAssets; the game copies it to persistentDataPath on the first launch.

CREATE TABLE "Replay" (
    id INTEGER NOT NULL,
    seed INTEGER NOT NULL,
    data TEXT NOT NULL);
