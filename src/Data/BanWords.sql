-- BanWords.db: the banned words the name and chat checks read (bsDataTempletPool.read_sensitiveWord_Table).
-- GameDataFiles.Build turns this text into the .db file.

CREATE TABLE "words" (
    content TEXT NOT NULL DEFAULT '');

INSERT INTO words (content) VALUES
    ('badword'),
    ('cheat');
